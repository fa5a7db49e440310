/*
 * Holds what every player grade shares: a rating range, a price range, an energy cost, a pack
 * price, a grade tag and text and panel colours. The base constructor fills only the two ranges
 * and the energy cost. Derived classes such as GradeC set the grade tag, colours and PackPrice in
 * their own constructors after calling it. A plain PlayerGrade therefore keeps default values for
 * those fields.
 */
using System;
using UnityEngine;

namespace CoreData
{
	[Serializable]
    public class PlayerGrade
    {
		[SerializeField]
		private int minimumRating;
		[SerializeField]
		private int maximumRating;
		[SerializeField]
		private int minimumPrice;
		[SerializeField]
		private int maximumPrice;
		[SerializeField]
		private int packPrice;
		[SerializeField]
		private int requiredEnergy;

		[SerializeField]
		protected Grade grade; //IT should be readonly but we have to initialize these in the derived class

		[SerializeField]
		protected Trio textColor;
		
		[SerializeField]
		protected Trio panelColor;

		/// <summary>
		/// Argument order is rating min, rating max, price min, price max, energy. Nothing checks
		/// that a minimum is at or below its maximum.
		/// </summary>
		public PlayerGrade(int gradeMinVal, int gradeMaxVal, int priceMinVal, int priceMaxVal, int energyCost)
		{
			minimumRating = gradeMinVal;
			maximumRating = gradeMaxVal;
			minimumPrice = priceMinVal;
			maximumPrice = priceMaxVal;
			requiredEnergy = energyCost;
		}
		
		public int MinimumRating
		{
			get {
				return minimumRating;
			}
		}

		public int MaximumRating
		{
			get {
				return maximumRating;
			}
		}

		public int MinimumPrice
		{
			get {
				return minimumPrice;
			}
		}

		public int MaximumPrice
		{
			get {
				return maximumPrice;
			}
		}

		public int RequiredEnergy
		{
			get {
				return requiredEnergy;
			}
		}

		public Grade Grade
		{
			get {
				return grade;
			}
		}

		public Trio TextColor {
			get {
				return textColor;
			}
		}

		public Trio PanelColor {
			get {
				return panelColor;
			}
		}

		/// <summary>
		/// This is the only property with a setter, which lets derived constructors assign the pack
		/// price after the base call.
		/// </summary>
		public int PackPrice {
			get {
				return packPrice;
			}
			set {
				packPrice = value;
			}
		}
    }
}
