namespace DataFile.Io
{
	/// <summary>
	/// Code stored in a result table row. Nothing names its values, so a code shows as its number.
	/// </summary>
	enum LevelCode
	{
	}
}
