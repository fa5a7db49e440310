/*
 * Wraps one integer skill value that starts at 1 and can be raised toward a cap of 100.
 */
using System;
using UnityEngine;

namespace CoreData
{
    [Serializable]
    public class Skill
    {
		[SerializeField]
		private int skillValue;

		public Skill()
		{
			this.skillValue = 1;
		}
		
		public Skill(int skillValue)
		{
			this.skillValue = skillValue;
		}
		
		public int SkillValue
		{
			get {
				return this.skillValue;
			}
			set {
				this.skillValue = value;
			}
		}
		
		public bool isMaxed()
		{
			if(skillValue == 100)
				return true;
			return false;
		}

		/// <summary>
		/// Adds the amount, then clamps at 100: 95 plus 10 ends at 100. The SkillValue setter
		/// bypasses this clamp.
		/// </summary>
		public void UpgradeSkill(int upgradeAmount)
		{
			skillValue += upgradeAmount;
			if(skillValue > 100)
				skillValue = 100;
		}
    }
}
