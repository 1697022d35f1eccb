/*
 * Holds level data edited in the inspector: one Information entry per day with its weather, plant
 * groups and star-task settings, plus the list of waves that GameManager sorts by day.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainLevelManager : MonoBehaviour {

	[System.Serializable]
	public class Information
	{
		public int day;
		public bool showDay;

		public bool showWeather = true;

		public bool Sunny;
		public bool Rainy;
		public bool Rain;

		public bool showPlants = true;

		public bool Carrots;
		public bool Pumpkins;
		public bool Cabbages;
		public bool Watermelons;
		public bool Corns;

		//Stars
		public bool Survive;
		/// <summary>
		/// A plant count; 0 turns the task off, and KillWithFists works the same way.
		/// </summary>
		public int SavePlants;
		public bool TakeNoDamage;
		public bool OnlyMelee;
		public bool OnlyGuns;
		public bool Revive;
		public int KillWithFists;
		public bool AvoidPoisonousGas;
	}

	public List <Information> days;
	public List <Wave> waves;

}
