/// <summary>
/// One line of a zone's lightmap file, read by S13_MAP_OBJECT with JsonUtility: the lightmap index
/// and the scale/offset of one renderer.
/// </summary>
[System.Serializable]
public class LightMapData
{
	public int mapIndex;
	public float uvX;
	public float uvY;
	public float uvW;
	public float uvH;
}
