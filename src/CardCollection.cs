/*
 * Builds a fixed card catalogue as three tier lists (gold, silver and broonze). The constructor
 * fills each list once, and getters hand the lists out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
	public class CardCollection
	{
		[SerializeField]
		private List<Card> goldCards;
		[SerializeField]
		private List<Card> silverCards;
		[SerializeField]
		private List<Card> broonzeCards;

		public CardCollection()
		{
			goldCards = new List<Card>();
			silverCards = new List<Card>();
			broonzeCards = new List<Card>();
			// Each tier receives the same seven card kinds in the same order, so a position names
			// the same kind in every list. For example, index 6 is a Perfect Ball card in all
			// three.
			goldCards.Add(new TeamBoosterG());
			goldCards.Add(new BulletTimeG());
			goldCards.Add(new ShotStrengthG());
			goldCards.Add(new EarningBoosterG());
			goldCards.Add(new RunLimiterG());
			goldCards.Add(new WicketHunterG());
			goldCards.Add(new PerfectBallG());
			silverCards.Add(new TeamBoosterS());
			silverCards.Add(new BulletTimeS());
			silverCards.Add(new ShotStrengthS());
			silverCards.Add(new EarningBoosterS());
			silverCards.Add(new RunLimiterS());
			silverCards.Add(new WicketHunterS());
			silverCards.Add(new PerfectBallS());
			broonzeCards.Add(new TeamBoosterB());
			broonzeCards.Add(new BulletTimeB());
			broonzeCards.Add(new ShotStrengthB());
			broonzeCards.Add(new EarningBoosterB());
			broonzeCards.Add(new RunLimiterB());
			broonzeCards.Add(new WicketHunterB());
			broonzeCards.Add(new PerfectBallB());
		}

		/// <summary>
		/// The getters return the stored lists themselves, not copies, so a caller that adds or
		/// removes cards changes the collection.
		/// </summary>
		public List<Card> GoldCards
		{
			get
		{
			return goldCards;
			}
		}

		public List<Card> SilverCards
		{
			get
		{
			return silverCards;
			}
		}

		public List<Card> BroonzeCards
		{
			get
		{
			return broonzeCards;
			}
		}

	}
