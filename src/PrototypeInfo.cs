public static class PrototypeInfo
{
	// mTribe[0]; the quest table holds tribe 2 from quest 251 and tribe 3 from quest 501.
	public enum TRIBE
	{
		MERCENARY = 1,
		VESPER = 2,
		MAGICIAN = 3
	}
}
