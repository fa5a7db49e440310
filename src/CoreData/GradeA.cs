/*
 * Configures grade A: passes five fixed numbers to PlayerGrade, sets pack price 2800, and RGB text
 * and panel colors.
 */
using System;

namespace CoreData
{
	[System.Serializable]
	public class GradeA : PlayerGrade
	{
		public GradeA()
			:base(20,40,600,900,3)
		{
			grade = Grade.A;
			PackPrice = 2800;
			textColor = new Trio();
			textColor.r = 255;
			textColor.g = 0;
			textColor.b = 58;
			panelColor = new Trio();
			panelColor.r = 229;
			panelColor.g = 40;
			panelColor.b = 75;
		}
	}
}
