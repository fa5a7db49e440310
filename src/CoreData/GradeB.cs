/*
 * Configures grade B: passes five fixed numbers to PlayerGrade, sets pack price 1200, and RGB text
 * and panel colors.
 */
using System;

namespace CoreData
{
	[System.Serializable]
	public class GradeB : PlayerGrade
	{
		public GradeB()
			:base(15,35,200,400,2)
		{
			grade = Grade.B;
			PackPrice = 1200;
			textColor = new Trio();
			textColor.r = 70;
			textColor.g = 232;
			textColor.b = 110;
			panelColor = new Trio();
			panelColor.r = 85;
			panelColor.g = 245;
			panelColor.b = 85;
		}
	}
}
