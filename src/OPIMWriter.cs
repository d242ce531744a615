using System.IO;

namespace WelneLix
{
	internal enum OPIMType
	{
		Directory,
		MBox
	}

	internal static class OPIMWriter
	{
		/// <summary>
		/// Makes an OPIM entry exist: a directory, or an empty mbox file.
		/// </summary>
		public static void WriteOPIM(string path, OPIMType type)
		{
			if (type == OPIMType.Directory)
			{
				Directory.CreateDirectory(path);
			}
			else if (!File.Exists(path))
			{
				File.Create(path).Dispose();
			}
		}
	}
}
