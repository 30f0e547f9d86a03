using Common.Managers;

namespace Quest1.Level
{
	/// <summary>
	/// The config's chapters.
	/// </summary>
	public class ChapterManager : ConfigItemsManager<ConfigItem>
	{
		protected override string ConfigPart { get { return "chapters"; } }
	}
}
