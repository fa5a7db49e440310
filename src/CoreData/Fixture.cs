using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// A match in the season's schedule, with its stage and the week it is played in.
    /// </summary>
    [Serializable]
    public class Fixture
    {
        [SerializeField]
        private Match match;
        [SerializeField]
        private FixtureStage stage;
        [SerializeField]
        private int weekNumber;

        public Fixture() : this(new Match(), FixtureStage.REGULAR, 0) { }

        public Fixture(Match match, FixtureStage stage, int weekNumber)
        {
            this.match = match;
            this.stage = stage;
            this.weekNumber = weekNumber;
        }

        public IMatch Match { get { return match; } }
        public FixtureStage Stage { get { return stage; } }
        public int WeekNumber { get { return weekNumber; } }
    }
}
