using System;
using System.IO;

namespace Pocketedu
{
	public class FileSystem
	{
		/// <summary>
		/// Copies every file and folder of source, at any depth, into destination. Folders are
		/// made as needed and files already there are replaced.
		/// </summary>
		public static void copyDirectory(String source, String destination)
		{
			Directory.CreateDirectory(destination);

			foreach(String subor in Directory.GetFiles(source))
				File.Copy(subor, Path.Combine(destination, Path.GetFileName(subor)), true);

			foreach(String podadresar in Directory.GetDirectories(source))
				copyDirectory(podadresar, Path.Combine(destination, Path.GetFileName(podadresar)));
		}
	}
}
