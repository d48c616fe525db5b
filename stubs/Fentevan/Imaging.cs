// Stand-in for the maker's Fentevan.Imaging image storage, written from its callers in src/.
using System;
using System.Configuration;
using System.IO;

namespace Fentevan.Imaging
{
	public static class ImageService
	{
		/// <summary>
		/// Removes every stored file of the image: &lt;DataPath&gt;/Images/&lt;key&gt;/&lt;id&gt;*.
		/// </summary>
		public static void DeleteImage(string key, Guid id)
		{
			var folder = Path.Combine(ConfigurationManager.AppSettings["DataPath"], "Images", key);
			if (!Directory.Exists(folder))
				return;
			foreach (var file in Directory.GetFiles(folder, id + "*"))
				File.Delete(file);
		}
	}
}
