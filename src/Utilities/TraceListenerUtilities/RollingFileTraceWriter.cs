/*
 * Writes text to a series of timestamped files in one directory, starting a new file once the
 * current one passes a size limit and deleting the oldest files beyond a count limit. Names follow
 * prefix_yyyy-MMM-dd_HHmmss_fffffff.txt. RemoveExcessFiles finds them with a matching wildcard
 * mask, and FileNameComparer orders them by parsing the timestamp back out. The constructor and
 * each rollover run the same sequence: generate a name, create the file, open it, prune.
 */
using System;
using System.IO;

namespace Torrimex.Navsuite.Logging
{
	public sealed class RollingFileTraceWriter : IDisposable
	{
		private StreamWriter _Writer;

		private long _MaxFileSize;
		private long _MaxFiles;
		private string _BaseFileName;

		private string _Directory;
		private string _BasePath;

		public RollingFileTraceWriter(string directory, string filenamePrefix, long maxFileSize, long maxFiles)
		{
			_Directory = directory;
			_BaseFileName = (filenamePrefix == "") ? "default" : filenamePrefix;
			_MaxFileSize = maxFileSize;
			_MaxFiles = maxFiles;

			_BasePath = Path.Combine(_Directory, _BaseFileName);

			string filename = GenerateFileName(_BasePath);
			CreateFile(filename);
			_Writer = new StreamWriter(filename);
			RemoveExcessFiles();
		}		

		public void Write(string value)
		{
			CheckRollover();
			_Writer.Write(value);
		}

		public void WriteLine(string value)
		{
			CheckRollover();
			_Writer.WriteLine(value);
		}

		public void Flush()
		{
			_Writer.Flush();
		}

		private void CheckRollover()
		{
			// Checked before each write, so a file can end up larger than the limit by the last
			// value written before rollover.
			if (_Writer.BaseStream.Length > _MaxFileSize)
			{
				_Writer.Close();

				string filename = GenerateFileName(_BasePath);
				CreateFile(filename);
				_Writer = new StreamWriter(filename);
				RemoveExcessFiles();
			}
		}

		private void CreateFile(string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			DirectoryInfo dirInfo = new DirectoryInfo(fileInfo.DirectoryName);
			if (!dirInfo.Exists)
			{
				dirInfo.Create();
			}

			if (!fileInfo.Exists)
			{
				fileInfo.CreateText().Close();
			}
		}

		private string GenerateFileName(string basePath)
		{
			return String.Format("{0}_{1}.txt", basePath, DateTime.Now.ToString("yyyy-MMM-dd_HHmmss_fffffff"));
		}

		private void RemoveExcessFiles()
		{
			// Each ? matches one character, fitting the timestamp pattern with a three-letter
			// month abbreviation; the file just opened is counted too.
			string mask = _BaseFileName + "_????-???-??_??????_???????.txt";
			string[] filenames = Directory.GetFiles(_Directory, mask);
			// Example: with maxFiles 5 and 7 matching files, the 2 oldest are deleted after
			// sorting oldest first.
			long numFilesToRemove = filenames.Length - _MaxFiles;
			if (numFilesToRemove <= 0)
			{
				return;
			}

			Array.Sort(filenames, FileNameComparer);
			for (int i = 0; i < numFilesToRemove; i++)
			{
				string filename = filenames[i];
				try
				{
					if (File.Exists(filename))
					{
						File.Delete(filename);
					}
				}
				catch
				{
				}
			}
		}

		private int FileNameComparer(string a, string b)
		{
			string aFilename = Path.GetFileName(a);
			string bFilename = Path.GetFileName(b);
			// After splitting on '_', fields 1 to 3 hold the date, the time and the fraction plus
			// ".txt". A prefix containing '_' shifts these fields and the parse fails.
			String[] dateTimeMsA = aFilename.Split('_');
			String[] dateTimeMsB = bFilename.Split('_');
			DateTime dateA = DateTime.ParseExact(dateTimeMsA[1] + "_" + dateTimeMsA[2] + "_" + dateTimeMsA[3], "yyyy-MMM-dd_HHmmss_fffffff'.txt'", System.Globalization.CultureInfo.CurrentCulture);
			DateTime dateB = DateTime.ParseExact(dateTimeMsB[1] + "_" + dateTimeMsB[2] + "_" + dateTimeMsB[3], "yyyy-MMM-dd_HHmmss_fffffff'.txt'", System.Globalization.CultureInfo.CurrentCulture);
			TimeSpan diff = dateA - dateB;

			return Math.Sign(diff.Ticks);
		}

		public void Dispose()
		{
			if (_Writer != null)
			{
				_Writer.Close();
				_Writer = null;
			}
		}
	}
}
