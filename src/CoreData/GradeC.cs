/*
 * Sets up grade C: ratings 10 to 30, prices 75 to 175, energy cost 1, pack price 600, plus its
 * colours.
 */
namespace CoreData
{
	[System.Serializable]
	public class GradeC : PlayerGrade {
		public GradeC() 
			: base(10, 30, 75, 175, 1) {
			grade = CoreData.Grade.C;
			PackPrice = 600;
			textColor = new Trio();
			textColor.r = 183;
			textColor.g = 248;
			textColor.b = 0;

			panelColor = new Trio();
			panelColor.r = 205;
			panelColor.g = 255;
			panelColor.b = 65;
		}
	}
}
