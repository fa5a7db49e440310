/*
 * Holds eleven Skill values and two training flags, all serialized by Unity through private fields
 * behind plain properties. Only four skills feed the ratings: batting averages power and contact,
 * bowling averages stamina and accuracy, and overall averages those two results. Each training
 * cost squares its rating and divides by ten, with integer division truncating at every step.
 */
using System;
using UnityEngine;

namespace CoreData
{
	[System.Serializable]
	public class SkillSet
	{
		[SerializeField] Skill power;
		[SerializeField] Skill contact;
		[SerializeField] Skill stamina;
		[SerializeField] Skill accuracy;
		[SerializeField] Skill catching;
		[SerializeField] Skill throwing;
		[SerializeField] Skill running;
		[SerializeField] Skill keeping;
		[SerializeField] Skill mental;
		[SerializeField] Skill leadership;
		[SerializeField] Skill agility;
		[SerializeField] bool isBattingTraining;
		[SerializeField] bool isBowlingTraining;

		/// <summary>
		/// Creating every Skill here lets the rating methods read SkillValue on a newly built set
		/// without meeting a null field.
		/// </summary>
		public SkillSet()
		{
			power = new Skill();
			contact = new Skill();
			stamina = new Skill();
			accuracy = new Skill();
			catching = new Skill();
			throwing = new Skill();
			running = new Skill();
			keeping = new Skill();
			mental = new Skill();
			leadership = new Skill();
			agility = new Skill();
			isBowlingTraining = isBattingTraining = false;
		}

		public Skill Power { get => power; set => power = value; }
		public Skill Contact { get => contact; set => contact = value; }
		public Skill Stamina { get => stamina; set => stamina = value; }
		public Skill Accuracy { get => accuracy; set => accuracy = value; }
		public Skill Catching { get => catching; set => catching = value; }
		public Skill Throwing { get => throwing; set => throwing = value; }
		public Skill Running { get => running; set => running = value; }
		public Skill Keeping { get => keeping; set => keeping = value; }
		public Skill Mental { get => mental; set => mental = value; }
		public Skill Leadership { get => leadership; set => leadership = value; }
		public Skill Agility { get => agility; set => agility = value; }
		public bool IsBattingTraining { get => isBattingTraining; set => isBattingTraining = value; }
		public bool IsBowlingTraining { get => isBowlingTraining; set => isBowlingTraining = value; }
		
		public int getBattingRating()
		{
			// Integer division drops the half: power 7 and contact 8 give 15/2 = 7.
			return (power.SkillValue + contact.SkillValue) / 2;
		}
		public int getBowlingRating()
		{
			return (stamina.SkillValue + accuracy.SkillValue) / 2;
		}
		public int getOverallRating()
		{
			// Averages the already-truncated sub-ratings, so rounding loss can stack: power 7,
			// contact 8, stamina 8 and accuracy 9 give (7+8)/2 = 7, though the four skills average
			// 8.
			return (getBattingRating() + getBowlingRating()) / 2;
		}
		
		public int GetBattingTrainingCost()
		{
			int rating = getBattingRating();
			// Cost grows with the square of the rating: a batting rating of 35 costs 1225/10 =
			// 122.
			return rating*rating/10;
		}
		public int GetBowlingTrainingCost()
		{
			int rating = getBowlingRating();
			return rating*rating/10;
		}
	}
}
