/// <summary>
/// Loads goods definitions from a binary resource into a dictionary keyed by each record's own key,
/// and keeps a level-sorted list of auto-medicine entries parsed from a global setting string.
/// GetCurMedicineId, GetValidMedicineCount, GetMedicineCount and GetMedicineCD build that list on
/// first use. The index-based getters do not build it, so they return 0, false or null until one of
/// those has run. The medicine entries pair a required character level with a goods config ID,
/// whose bag count and definition the getters look up.
/// </summary>
public class GoodsDefManager : Util.ResourceBinaryFile
{
	/// <summary>
	/// Ordering compares level alone, so Sort puts entries in ascending level; the relative order
	/// of entries with equal level is not fixed.
	/// </summary>
	public struct MedicinePair : System.IComparable<MedicinePair>
	{
		public int level;

		public int configId;

		public float cdTime;

		public int CompareTo(MedicinePair other)
		{
			return level.CompareTo(other.level);
		}
	}

	public string m_fileName = "GoodsDef";

	private System.Collections.Generic.List<MedicinePair> pairList;

	private System.Collections.Generic.Dictionary<int, GoodsDef> m_data;

	public System.Collections.Generic.Dictionary<int, GoodsDef> data => m_data;

	public GoodsDefManager()
	{
		m_data = new System.Collections.Generic.Dictionary<int, GoodsDef>();
		m_path = "GoodsDef";
	}

	public int GetCurMedicineId()
	{
		if (pairList == null)
		{
			InitMedicinePairs();
		}
		// A missing PlayerPrefs key reads as 0, and the stored index is capped at the last entry,
		// e.g. a stored 7 with three entries gives index 2.
		int index = UnityEngine.Mathf.Min(UnityEngine.PlayerPrefs.GetInt(string.Format("RoleAutoMedicine_{0}", Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.id)), pairList.Count - 1);
		return pairList[index].configId;
	}

	public int GetValidMedicineCount()
	{
		int count = 0;
		if (pairList == null)
		{
			InitMedicinePairs();
		}
		// Counts entries whose level is at or below the character's level.
		foreach (MedicinePair pair in pairList)
		{
			if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level >= pair.level)
			{
				count++;
			}
		}
		return count;
	}

	public int GetMedicineCount()
	{
		if (pairList == null)
		{
			InitMedicinePairs();
		}
		return pairList.Count;
	}

	public int GetMedicineNumberInBag(int index)
	{
		int result = 0;
		// Returns 0 when the list has not been built or the index is past its end.
		if (pairList != null && index < pairList.Count)
		{
			result = Util.BaseManager<Game.ItemBagPack>.instance.GetItemNumber(pairList[index].configId, ProtoMessage.Bag_Type.Bag);
		}
		return result;
	}

	public int GetAutoMedicineConfigIdByIndex(int index)
	{
		if (pairList != null && index < pairList.Count)
		{
			return pairList[index].configId;
		}
		return 0;
	}

	public bool GetAutoMedicineConfigByIndex(int index, out GoodsDef def)
	{
		def = null;
		if (pairList != null && index < pairList.Count)
		{
			def = GetDataByID(pairList[index].configId);
		}
		return def != null;
	}

	public bool CheckValidMedicineInBag(int index, out MedicinePair pair, out int number)
	{
		bool result = false;
		pair = new MedicinePair();
		int slot = index;
		if (slot >= pairList.Count)
		{
			number = 0;
			return false;
		}
		number = Util.BaseManager<Game.ItemBagPack>.instance.GetItemNumber(pairList[slot].configId, ProtoMessage.Bag_Type.Bag);
		if (number > 0)
		{
			result = true;
			pair = pairList[slot];
		}
		return result;
	}

	public float GetMedicineCD()
	{
		if (pairList == null)
		{
			InitMedicinePairs();
		}
		// 5 seconds is the fallback when no entry's level has been reached.
		float result = 5f;
		// Walking from the highest level down, the first match is the highest entry not above the
		// character, e.g. levels 1, 30, 60 with character level 45 pick the level-30 cdTime.
		for (int i = pairList.Count - 1; i >= 0; i--)
		{
			if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level >= pairList[i].level)
			{
				result = pairList[i].cdTime;
				break;
			}
		}
		return result;
	}

	private void InitMedicinePairs()
	{
		pairList = new System.Collections.Generic.List<MedicinePair>();
		GlobalDef dataByID = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(40);
		if (dataByID == null)
		{
			return;
		}
		// Entries are separated by ';' and fields by ','; entries without exactly three fields are
		// dropped, and a field that fails to parse is left at 0.
		string[] entries = dataByID.m_value.Split(';');
		foreach (string str in entries)
		{
			string[] fields = str.Split(',');
			if (fields.Length == 3)
			{
				MedicinePair item = default(MedicinePair);
				int.TryParse(fields[0], out item.level);
				int.TryParse(fields[1], out item.configId);
				float.TryParse(fields[2], out item.cdTime);
				pairList.Add(item);
			}
		}
		pairList.Sort();
	}

	public GoodsDef GetDataByID(int id)
	{
		if (!m_data.ContainsKey(id))
		{
			return null;
		}
		return m_data[id];
	}

	protected override void Save(System.IO.BinaryWriter writer)
	{
	}

	protected override void Load(System.IO.BinaryReader reader)
	{
		m_data.Clear();
		// Reads records until the stream ends; a duplicate key makes Add throw.
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			GoodsDef goodsDef = new GoodsDef();
			goodsDef.LoadPublicData(reader);
			m_data.Add(goodsDef.GetKey(), goodsDef);
		}
	}
}
