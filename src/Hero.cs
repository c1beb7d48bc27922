/*
 * Plain data record for a hero: ids, name, level, state, a capture countdown, and lists of skills
 * and arms held as nested structs. The lists stay null until something assigns them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hero {
	public uint CityID;
		
	public uint HeroID;

	public string heroName; 

	public uint Lv; 
	
	public uint strength;

	public uint modleResID;

	public uint advanceNum;

	public uint state;

	public string ByCapturedheroName;

	public ulong ToPuttodeathCountdown;

	public List<skillstruct> SkillGroup;

	public List<armesStruct> armesGroup;
	public struct ItemEquipment
	{
		public int Equiptype;

		public uint ItemID;
	}
	
	public struct armesStruct
	{
		public int armesID;
		
		public int armesLv;
	}
	
	public struct skillstruct
	{
		public int skillID;
		
		public int skillLv;
	}

	void Start () {
		
	}
	
	void Update () {
		
	}
}
