using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DvmCvsViewer.FileSystem
{
    /// <summary>
    /// handles all files needed by the loader and viewer
    /// </summary>
    class FileSystem
    {
        /// <summary>
        /// contructor for the filesystem class
        /// </summary>
        public FileSystem()
        {

        }

        /// <summary>
        /// Gives the selected part of the file info
        /// </summary>
        /// <param name="filename">the name of the file</param>
        /// <param name="info">the part of the info that is wanted (year,month,day,hour,minute and particle id)</param>
        /// <returns>the part of the info that is wanted</returns>
        private int getInfo(string filename, string info)
        {
            int temp;
            int wanted = 0;

            //match the wanted part of the info
            Match m = Regex.Match(Path.GetFileName(filename), ".(\\d\\d\\d\\d)-(\\d\\d)-(\\d\\d) (\\d\\d)-(\\d\\d)\\]\\[(\\d{1,3})\\].",RegexOptions.RightToLeft);
            // An info string not listed below leaves wanted at 0, which is the whole match. That
            // is not a plain number.
            switch (info)
            {
                case "year":
                    wanted = 1;
                    break;
                case "month":
                    wanted = 2;
                    break;
                case "day":
                    wanted = 3;
                    break;
                case "hour":
                    wanted = 4;
                    break;
                case "minute":
                    wanted = 5;
                    break;
                case "id":
                    wanted = 6;
                    break;
            }

            //if it has found the match give it out as an integer
            if (m.Success)
            {
                // Groups are matched as digits only, so int.Parse gets no sign or letters. The id
                // has 1 to 3 digits, from 0 to 999.
                temp = int.Parse(m.Groups[wanted].ToString());
            }
            //if no match were found give out an exception
            else
            {
                // Any name without the timestamp block aborts the whole sort or lookup that called
                // this.
                throw new Exception("The filename was in the wrong format: " + filename);
            }

            return temp;
        }

        /// <summary>
        /// Order the filenames the the order they were written
        /// </summary>
        /// <param name="filenames">a array of the filenames in any order</param>
        /// <returns>a array of the filename in the right order</returns>
		private string[] orderFileNames(string[] filenames)
		{
            // The six passes below amount to one sort by the key (year, month, day, hour, minute,
            // id). Each later pass swaps only neighbours that are equal on every earlier key, so
            // it never undoes an earlier pass. For example, [x][3] and [x][1] with the same minute
            // end up id 1 first. The array is sorted in place, and the same instance is returned.
            bool ordered;

            //order the filenames by year
            do
            {
                // A pass repeats until it makes no swap. Empty or one-element arrays never enter
                // the inner loop.
                ordered = false;

                // getInfo reruns the regex on every comparison, so the cost grows with the square
                // of the file count.
                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if (getInfo(filenames[i], "year") > getInfo(filenames[i + 1], "year"))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);

            //order the file by month
            do
            {
                ordered = false;

                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if ((getInfo(filenames[i], "year") == getInfo(filenames[i + 1], "year")) && (getInfo(filenames[i], "month") > getInfo(filenames[i + 1], "month")))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);

            //order the file by day
            do
            {
                ordered = false;

                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if ((getInfo(filenames[i], "year") == getInfo(filenames[i + 1], "year")) && (getInfo(filenames[i], "month") == getInfo(filenames[i + 1], "month")) && (getInfo(filenames[i], "day") > getInfo(filenames[i + 1], "day")))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);

            //order the file by hour
            do
            {
                ordered = false;

                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if ((getInfo(filenames[i], "year") == getInfo(filenames[i + 1], "year")) && (getInfo(filenames[i], "month") == getInfo(filenames[i + 1], "month")) && (getInfo(filenames[i], "day") == getInfo(filenames[i + 1], "day")) && (getInfo(filenames[i], "hour") > getInfo(filenames[i + 1], "hour")))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);

            //order the file by minute
            do
            {
                ordered = false;

                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if ((getInfo(filenames[i], "year") == getInfo(filenames[i + 1], "year")) &&
                        (getInfo(filenames[i], "month") == getInfo(filenames[i + 1], "month")) &&
                        (getInfo(filenames[i], "day") == getInfo(filenames[i + 1], "day")) &&
                        (getInfo(filenames[i], "hour") == getInfo(filenames[i + 1], "hour")) &&
                        (getInfo(filenames[i], "minute") > getInfo(filenames[i + 1], "minute")))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);

            //order by the particle id
            do
            {
                ordered = false;

                for (int i = 0; i < filenames.Length - 1; i++)
                {
                    if ((getInfo(filenames[i], "year") == getInfo(filenames[i + 1], "year")) &&
                        (getInfo(filenames[i], "month") == getInfo(filenames[i + 1], "month")) &&
                        (getInfo(filenames[i], "day") == getInfo(filenames[i + 1], "day")) &&
                        (getInfo(filenames[i], "hour") == getInfo(filenames[i + 1], "hour")) &&
                        (getInfo(filenames[i], "minute") == getInfo(filenames[i + 1], "minute")) &&
                        (getInfo(filenames[i], "id") > getInfo(filenames[i + 1], "id")))
                    {
                        string temp = filenames[i];
                        filenames[i] = filenames[i + 1];
                        filenames[i + 1] = temp;
                        ordered = true;
                    }
                }

            } while (ordered);
			
			return filenames;

		}
		
        /// <summary>
        /// Gives a array of aliases for the filenames of the input
        /// </summary>
        /// <param name="filenames">the filenames for which to find the aliases</param>
        /// <returns>a array of aliases</returns>
		public string[] getAlias(string[] filenames)
		{
			// The input array is overwritten with the aliases, so the caller loses the paths.
			for(int i=0; i<filenames.Length; i++)
			{
				string tempfilename = Path.GetFileName(filenames[i]);
				int count = 0;
				int index = 0;
				// The alias ends just before the second '[' from the end, which opens the
				// timestamp block. With fewer than two '[', index stays 0 and the alias comes out
				// empty.
				for(int j=tempfilename.Length-1; j>=0; j--)
				{
					if(tempfilename[j] == '[')
					{
						count++;
						if(count == 2)
						{
							index = j;
							break;
						}
					}
				
				}
				
				filenames[i] = Path.GetFileName(tempfilename).Substring(0,index);
                // This drops everything up to and including the first '_', i.e. the type prefix.
                // For example, "Measure_A" becomes "A". With no '_', IndexOf gives -1 and the
                // whole string is kept.
                filenames[i] = Path.GetFileName(filenames[i]).Substring(filenames[i].IndexOf('_') + 1, filenames[i].Length - filenames[i].IndexOf('_') - 1);
			}
			
			return filenames;
		}

        /// <summary>
        /// Gives a array of aliases
        /// </summary>
        /// <param name="folder">the folder in which the files are located</param>
        /// <returns>a array of aliases</returns>
        public string[] getAliasFromFolder(string folder)
        {
            try
            {
                System.Collections.ArrayList filenames = new System.Collections.ArrayList();
                System.Collections.ArrayList logfiles = new System.Collections.ArrayList();
                System.Collections.ArrayList aliases = new System.Collections.ArrayList();

                // Measurement and log files go through the same alias extraction. Each alias is
                // listed once, whichever file types it has.
                filenames.AddRange(Directory.GetFiles(folder, "Measure_*"));
                for (int i = 0; i < filenames.Count; i++)
                {
                    // The extension is removed first, so the counting below sees only the '['
                    // characters in the name itself.
                    filenames[i] = Path.GetFileNameWithoutExtension(filenames[i].ToString());
                    int count = 0;
                    int index = 0;
                    for (int j = filenames[i].ToString().Length - 1; j >= 0; j--)
                    {
                        if (filenames[i].ToString()[j] == '[')
                        {
                            count++;
                            if (count == 2)
                            {
                                index = j;
                                break;
                            }
                        }

                    }

                    filenames[i] = filenames[i].ToString().Substring(0, index);
                    filenames[i] = Path.GetFileName(filenames[i].ToString()).Substring(filenames[i].ToString().IndexOf('_') + 1, filenames[i].ToString().Length - filenames[i].ToString().IndexOf('_') - 1);

                    // ArrayList.Contains compares by string equality here, so an alias shared by
                    // several files or sessions is listed only once.
                    if (!(aliases.Contains(filenames[i])))
                    {
                        aliases.Add(filenames[i]);
                    }

                }

                logfiles.AddRange(Directory.GetFiles(folder, "Log_*"));
                for (int i = 0; i < logfiles.Count; i++)
                {
                    logfiles[i] = Path.GetFileNameWithoutExtension(logfiles[i].ToString());
                    int count = 0;
                    int index = 0;
                    for (int j = logfiles[i].ToString().Length - 1; j >= 0; j--)
                    {
                        if (logfiles[i].ToString()[j] == '[')
                        {
                            count++;
                            if (count == 2)
                            {
                                index = j;
                                break;
                            }
                        }

                    }

                    logfiles[i] = logfiles[i].ToString().Substring(0, index);
                    logfiles[i] = Path.GetFileName(logfiles[i].ToString()).Substring(logfiles[i].ToString().IndexOf('_') + 1, logfiles[i].ToString().Length - logfiles[i].ToString().IndexOf('_') - 1);

                    if (!(aliases.Contains(logfiles[i])))
                    {
                        aliases.Add(logfiles[i]);
                    }
                }

                // The list is returned in ordinal-insensitive culture sort order, not in file
                // order.
                aliases.Sort();
                return (string[])aliases.ToArray(typeof(string));
            }
            catch
            {
                // Any failure, such as a missing folder, an access error or a name too short to
                // cut, comes out as this one message. The original exception is discarded.
                throw new Exception("Could not load the files.");
            }
        }

        /// <summary>
        /// Gives the filenames of the files from the same session as the one given 
        /// </summary>
        /// <param name="path">the path to one of the files as refference</param>
        /// <returns>the result</returns>
		public string[] getFileNames(string path)
		{
			// The reference file only supplies its folder and its name prefix.
			string foldername = Path.GetDirectoryName(path);
			
			string filename = Path.GetFileName(path);
			int count = 0;
			int index = 0;
			for(int j=filename.Length-1; j>=0; j--)
			{
				if(filename[j] == '[')
				{
					count++;
					if(count == 2)
					{
						index = j;
						break;
					}
				}
			}
			
			// The prefix keeps the type part (e.g. "Measure_A"). The search therefore returns only
			// files of the same type and alias as the reference file.
			filename = Path.GetFileName(filename).Substring(0,index);
			
			// The "[" anchors the match at the timestamp block, so longer aliases that start with
			// the same text are not matched.
			string[] temp = Directory.GetFiles(foldername,filename + "[*");

            // A file in the result whose name lacks the timestamp block makes the sort throw.
            temp = orderFileNames(temp);
			
			return temp;
		}
		
        /// <summary>
        /// Gives the filenames of the files with a certen alias
        /// </summary>
        /// <param name="alias">the alias of the files</param>
        /// <param name="directory">the directory to search in</param>
        /// <returns>the result</returns>
		public string[] getFilesFromAlias(string alias, string directory)
		{
			try
			{
				// The "[" right after the alias anchors the match at the start of the timestamp
				// block.
				string[] temp = System.IO.Directory.GetFiles(directory,alias + "[*");
                temp = orderFileNames(temp);
				return temp;
			}
			catch
			{
				throw new Exception("Could not load the alias names");
			}
		}

        /// <summary>
        /// gives a array of committed Rf messages
        /// </summary>
        /// <param name="filenames">the arrays of files from a single session</param>
        /// <returns>the comitted messages split up in message parts</returns>
		public string[][] getRfValues(string[] filenames)
		{
			// Lines are counted first so the result array has exactly one slot per data record.
			int rows = 0;
			string[][] filelines = new string[filenames.Length][];
			for(int f=0; f<filenames.Length;f++)
			{
				filelines[f] = ReadLines(filenames[f]);
                // The first two lines of every file are skipped. A file with fewer than two lines
                // adds no rows.
                if (filelines[f].Length >= 2) rows += filelines[f].Length - 2;
			}
			
			string[][] rfValues = new string[rows][];
			int row = 0;
			for(int f=0; f<filelines.Length;f++)
				for(int l=2; l<filelines[f].Length;l++)
				{
					// Rows keep file order and then line order. Fields are split on ';' with no
					// quoting, and empty fields are kept.
					rfValues[row++] = filelines[f][l].Split(';');
				}
			
			return rfValues;
		}
		
		/// <summary>
		/// This works the same way as getRfValues: two leading lines per file are skipped, and
		/// every later line is split on ';'.
		/// </summary>
		public string[][] getLogValues(string[] filenames)
		{
			int rows = 0;
			string[][] filelines = new string[filenames.Length][];
			for(int f=0; f<filenames.Length;f++)
			{
				filelines[f] = ReadLines(filenames[f]);
				if (filelines[f].Length >= 2) rows += filelines[f].Length-2;
			}
			
			string[][] rfValues = new string[rows][];
			int row = 0;
			for(int f=0; f<filelines.Length;f++)
				for(int l=2; l<filelines[f].Length;l++)
				{
					rfValues[row++] = filelines[f][l].Split(';');
				}
			
			return rfValues;
		}

        /// <summary>
        /// Read all lines from a file. Line breakers are \n and \r\n
        /// </summary>
        /// <param name="path">the path to the file</param>
        /// <returns>all lines</returns>
		public string[] ReadLines(string path)
        {
            // FileShare.ReadWrite lets the file be read while the device still has it open for
            // writing. OpenOrCreate creates an empty file if the path does not exist.
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
            byte[] data = new byte[fs.Length];
            // A single Read call is used, and its return value is not checked. The file must fit
            // in an int-sized buffer; bytes written after the buffer was sized are not read.
            fs.Read(data, 0, data.Length);
            fs.Close();
            // ASCII turns every byte above 127 into '?'.
            string temp = Encoding.ASCII.GetString(data);
            // Only one trailing CRLF is removed, so the last record does not produce an empty
            // line. A trailing lone '\n' still leaves an empty final element.
            if (temp.Length >= 2 && temp.Substring(temp.Length - 2, 2) == "\r\n")
                temp = temp.Substring(0, temp.Length - 2);

            // Mixed CRLF and LF endings become plain '\n' before the split. A lone '\r' stays
            // inside the line.
            string tempReplaced = temp.Replace("\r\n", "\n");
            // An empty file gives one empty line.
            string[] lines = tempReplaced.Split('\n');
            return lines;
        }

        /// <summary>
        /// Read the first line from a file. The line breaker character is \r
        /// </summary>
        /// <param name="path">the path to the file</param>
        /// <returns>the string containing the first line</returns>
        public string ReadFirstLine(string path)
        {
            // The whole file is loaded even though only the first line is used.
            FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);
            fs.Close();
            string temp = "";
            for (int i = 0; i < data.Length; i++)
            {
                // The line stops at the first CR (byte 13). Without any CR, the whole file is
                // returned, LF characters included.
                if (data[i] == 13)
                    break;
                // Each byte is cast straight to a char, so bytes above 127 become Latin-1
                // characters, unlike the ASCII decoding in ReadLines.
                temp += ((char)data[i]).ToString();
            }
            return temp;
        }
	}
}
