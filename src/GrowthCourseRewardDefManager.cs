/// <summary>
/// Turns a point total into a 0–1 progress fraction over point thresholds taken from the loaded
/// records. The first segment fills 0.125 of the bar and each later segment 0.175. Thresholds are
/// collected on first call in dictionary enumeration order, and the calculation treats them as
/// ascending.
/// </summary>
public class GrowthCourseRewardDefManager : Util.ResourceBinaryFile
{
	private const float START_SEG = 0.125f;

	private const float OTHER_SEG = 0.175f;

	private System.Collections.Generic.List<int> pointSeg;

	public string m_fileName = "GrowthCourseRewardDef";

	private System.Collections.Generic.Dictionary<int, GrowthCourseRewardDef> m_data;

	public System.Collections.Generic.Dictionary<int, GrowthCourseRewardDef> data => m_data;

	public GrowthCourseRewardDefManager()
	{
		m_data = new System.Collections.Generic.Dictionary<int, GrowthCourseRewardDef>();
		m_path = "GrowthCourseRewardDef";
	}

	public float GetPercentByPoint(long point)
	{
		if (pointSeg == null)
		{
			InitPoint();
		}
		float value = 0f;
		// Starting at Count means "past every threshold" when no threshold is at or above the
		// points.
		int segIndex = pointSeg.Count;
		for (int i = 0; i < pointSeg.Count; i++)
		{
			if (point <= pointSeg[i])
			{
				segIndex = i;
				break;
			}
		}
		if (segIndex == pointSeg.Count)
		{
			value = 1f;
		}
		else if (segIndex == 0)
		{
			float ratio = point / (float)pointSeg[0];
			value = ratio * 0.125f;
		}
		else
		{
			// Example with thresholds 100 and 300 and point 200: segIndex 1, ratio 0.5, value
			// 0.125 + 0 + 0.0875 = 0.2125.
			float ratio = (point - pointSeg[segIndex - 1]) / (float)(pointSeg[segIndex] - pointSeg[segIndex - 1]);
			value = 0.125f + (segIndex - 1) * 0.175f + ratio * 0.175f;
		}
		// Clamping keeps a negative point total at 0.
		return UnityEngine.Mathf.Clamp01(value);
	}

	private void InitPoint()
	{
		pointSeg = new System.Collections.Generic.List<int>();
		foreach (GrowthCourseRewardDef value in data.Values)
		{
			pointSeg.Add(value.m_point_seg);
		}
	}

	public GrowthCourseRewardDef GetDataByID(int id)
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
		while (reader.BaseStream.Length != reader.BaseStream.Position)
		{
			GrowthCourseRewardDef growthCourseRewardDef = new GrowthCourseRewardDef();
			growthCourseRewardDef.LoadPublicData(reader);
			m_data.Add(growthCourseRewardDef.GetKey(), growthCourseRewardDef);
		}
	}
}
