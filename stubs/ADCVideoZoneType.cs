// Stand-in for the ad SDK's video zone type enum; ad services are not rebuilt here, and no
// caller names any of its values.
public enum ADCVideoZoneType
{
}
