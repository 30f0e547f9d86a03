using Common.Managers;

namespace Quest1.Location
{
	/// <summary>
	/// The config's locations.
	/// </summary>
	public class LocationManager : ConfigItemsManager<ConfigItem>
	{
		protected override string ConfigPart { get { return "locations"; } }
	}
}
