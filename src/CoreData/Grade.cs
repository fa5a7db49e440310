/*
 * Lists player grades, where S is declared last and so has the highest underlying value (3), and a
 * struct counting players per grade with a cost.
 */
namespace CoreData
{
    public enum Grade
    {
        A,
        B,
        C,
        S
    }
    public struct PlayerGradeDistribution
    {
        public int classA;
        public int classB;
        public int classC;
        public int classS;
        public int cost;
    }
}
