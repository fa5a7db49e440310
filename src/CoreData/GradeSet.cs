/*
 * Builds one object for each of the four grade classes and exposes each through a read-only
 * property. Constructing it also stores itself in the static instance field.
 */
namespace CoreData
{
	/// <summary>
	/// Singleton class for providing the grade object needed any where
	/// </summary>
	public class GradeSet
    {
		public static GradeSet instance;

		private GradeA gradeA;
		private GradeB gradeB;
		private GradeC gradeC;
		private GradeS gradeS;

		public GradeSet()
		{
			this.gradeA = new GradeA();
			this.gradeB = new GradeB();
			this.gradeC = new GradeC();
			this.gradeS = new GradeS();

			// Each new GradeSet overwrites the static instance, so the last one built is the one
			// shared; before any is built, instance is null.
			GradeSet.instance = this;
		}

		public GradeA GradeA {
			get {
				return this.gradeA;
			}
		}

		public GradeB GradeB {
			get {
				return this.gradeB;
			}
		}

		public GradeC GradeC {
			get {
				return this.gradeC;
			}
		}

		public GradeS GradeS {
			get {
				return this.gradeS;
			}
		}
	}
}
