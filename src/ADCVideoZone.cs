/// <summary>
/// Holds a zone id and its video zone type, both set by the constructor.
/// </summary>
public class ADCVideoZone
{
	public string zoneId = string.Empty;

	public ADCVideoZoneType zoneType;

	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		this.zoneId = newZoneId;
		this.zoneType = newVideoZoneType;
	}
}
