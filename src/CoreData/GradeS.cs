/*
 * Configures grade S: passes five fixed numbers to PlayerGrade, sets pack price 5000, and RGB text
 * and panel colors.
 */
using System;

namespace CoreData
{
	[System.Serializable]
	public class GradeS : PlayerGrade
	{
		public GradeS()
			:base(25,40,1000,1600,5)
		{
			grade = Grade.S;
			PackPrice = 5000;
			textColor = new Trio();
			textColor.r = 142;
			textColor.g = 0;
			textColor.b = 248;
			panelColor = new Trio();
			panelColor.r = 141;
			panelColor.g = 68;
			panelColor.b = 231;
		}
	}
}
