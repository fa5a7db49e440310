/*
 * Base for the card types. Subclass constructors fill the serialized fields, and the fields are
 * exposed read-only except BoughtAmount. Each subclass supplies Consume and GetCardType.
 */
using UnityEngine;
using System;

[System.Serializable]
	public abstract class Card
	{
		[SerializeField]
		protected string name;
		[SerializeField]
		protected string imgPath;
		[SerializeField]
		protected int modifier;
		[SerializeField]
		protected string description;
		[SerializeField]
		protected int boughtAmount;
		[SerializeField]
		protected int cost;

		public int Modifier
		{
			get
			{
				return modifier;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}
		
		public string ImgPath
		{
			get
			{
				return imgPath;
			}
		}
		
		public int BoughtAmount
		{
			get
			{
				return boughtAmount;
			}
			set
			{
				boughtAmount = value;
			}
		}
		
		public string Description
		{
			get
			{
				return description;
			}
		}
		
		public int Cost
		{
			get
			{
				return cost;
			}
		}

		/// <summary>
		/// These defaults run before any subclass constructor, so any field a subclass leaves unset
		/// is 0 or empty rather than null.
		/// </summary>
		public Card()
		{
			cost = boughtAmount = modifier = 0;
			name = imgPath = description = string.Empty;
		}

		public abstract void Consume();

		public abstract CardType GetCardType();
			
	}
