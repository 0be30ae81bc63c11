/*
 * Static helpers that convert between strings, ints and byte arrays, read and write raw bytes in
 * files, count files, and take apart or build path strings split on PathSeparator. The path
 * methods build on each other: GetParentDirectory relies on IsRoot, IsDirectoryPath and
 * GetDirectoryName, and GetDirectoriesArray relies on IsPathRooted and IsDirectoryPath.
 * FileWriteString writes the two-bytes-per-char layout produced by GetBytes, which GetString turns
 * back into text. The class holds no state apart from the read-only separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ElriVo
{
   public class FileOperation
   {
       // Convert Byte Array to String
       static public String GetASCIIString(byte[] bytes)
       {
           // ASCII decoding maps each byte above 0x7F to '?', so only 7-bit text survives
           // unchanged.
           char[] chars = System.Text.Encoding.ASCII.GetChars(bytes);
           return new String(chars);
       }

       // Convert Byte Table to Int
       static public int ByteArrayToInt(byte[] ByteArray )
       {
           // Reads the first four bytes in the machine's byte order; an array shorter than four
           // bytes throws ArgumentException.
           return(BitConverter.ToInt32(ByteArray, 0));
       }

       // Convert Int to Byte Array
       static public byte[] IntToByteArray(int iVal)
       {
           // Always returns four bytes in the machine's byte order, so ByteArrayToInt on the same
           // machine gives back iVal.
           return(BitConverter.GetBytes(iVal));
       }

       static public Byte[] GetBytes(String str)
       {
           // Copies the raw UTF-16 memory of the string with no encoder, two bytes per char; "AB"
           // gives 4 bytes, 41 00 42 00 on a little-endian machine.
           Byte[] bytes = new Byte[str.Length * sizeof(char)];
           System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
           return bytes;
       }

       static public String GetString(Byte[] bytes)
       {
           // Reverses GetBytes: each pair of bytes becomes one char in the machine's byte order.
           char[] chars = new char[bytes.Length / sizeof(char)];
           System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
           return new String(chars);
       }

       static public String GetInstallPath()
       {
           // Argument 0 of the command line is the executable path, and GetDirectoryName drops the
           // file name from it.
           string strExePath = Environment.GetCommandLineArgs()[0];
           string strExeLocation = Path.GetDirectoryName(strExePath);
           return strExeLocation;
       }
       static public void CreateIfMissing(String path)
       {
           //  create the directory if not present
           bool folderExists = Directory.Exists(path);
           // CreateDirectory also creates any missing parent folders along the path.
           if (!folderExists)
               Directory.CreateDirectory(path);
       }

       static public int GetFileCntInCurDir(String sDir, String sMask, Boolean bEnbSubDir)
       {
           int FilCnt;

           // The flag chooses between searching every subfolder and searching only sDir; sMask is
           // a wildcard pattern such as "*.txt".
           if (bEnbSubDir)
           {
               FilCnt=Directory.GetFiles(sDir, sMask, System.IO.SearchOption.AllDirectories).Length;
           }
           else
           {
               FilCnt=Directory.GetFiles(sDir, sMask, System.IO.SearchOption.TopDirectoryOnly).Length;
           }

           return FilCnt;
       }

       static public int GetFileCntInAllDir(String sDir, String sMask)
       {
           int FilCnt;

           FilCnt = Directory.GetFiles(sDir, sMask, System.IO.SearchOption.AllDirectories).Length;

           return FilCnt;
       }

       static public byte[] GetByteFromFile(String sFileName, int iPos, int iCnt)
       {
           // The buffer is created before the file is opened, so a missing file or folder returns
           // iCnt zero bytes after printing the message. A read that runs past the end of the file
           // leaves the remaining bytes zero. Other exceptions reach the caller.
           byte[] OutArr = new byte[iCnt];

           try
           {
                using (FileStream SourceFile = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
                {
                    SourceFile.Seek(iPos, SeekOrigin.Begin);
                    SourceFile.Read(OutArr, 0, iCnt);
                    SourceFile.Flush();
                    SourceFile.Close();
                }
           }
           catch (System.IO.FileNotFoundException Err)
           {
               System.Console.WriteLine(Err.Message);
           }
           catch (System.IO.DirectoryNotFoundException Err)
           {
               System.Console.WriteLine(Err.Message);
           }

           return(OutArr);
       }

       static public void FileWriteString(FileStream OutFile, String sText)
       {
           Byte[] bt = GetBytes(sText);
           // Matches the length from GetBytes, two bytes per char; "Hi" writes 4 bytes.
           int iSize = sText.Length * 2;
           OutFile.Write(bt, 0, iSize);
       }

       static public void FileWriteASCIIString(FileStream OutFile, String sText)
       {
           Byte[] bt = System.Text.Encoding.ASCII.GetBytes(sText);
           // ASCII gives one byte per char, so the char count is also the byte count; non-ASCII
           // chars are written as '?'.
           int iSize = sText.Length;
           OutFile.Write(bt, 0, iSize);
       }

       /////////////////////////////////////////////////////////////////////////////
       //									           //
       //			FILE OPERATION HELPER FUNCTIONS	END               //
       //									           //
       /////////////////////////////////////////////////////////////////////////////

       // This Function Return the Path Level Depending on Separator Count
       static public int GetPathLevel(string path)
       {
           if (string.IsNullOrEmpty(path))
           {
               return 0;
           }

           // Counts every separator, a trailing one included; on Windows "C:\a\b" and "a\b\" both
           // give 2.
           MatchCollection matches = Regex.Matches(path, Regex.Escape(PathSeparator.ToString()), RegexOptions.Compiled);

           return matches.Count;
       }

       // Return Directory List with Respect to the Path
       static public string[] GetDirectoriesArray(string directoryPath)
       {
           if (string.IsNullOrEmpty(directoryPath))
           {
               return new string[0];
           }

           // Removes the root before splitting, so "C:\a\b\" becomes "a\b\". After the trailing
           // separator is trimmed, the split gives { "a", "b" }. A bare root such as "C:\" gives
           // an empty array.
           if (IsPathRooted(directoryPath))
           {
               string pathRoot = Path.GetPathRoot(directoryPath);
               directoryPath = directoryPath.Substring(pathRoot.Length);
           }

           if (string.IsNullOrEmpty(directoryPath))
           {
               return new string[0];
           }

           if (IsDirectoryPath(directoryPath))
           {
               directoryPath = directoryPath.Remove(directoryPath.Length - 1);
           }

           if (!string.IsNullOrEmpty(directoryPath))
           {
               return directoryPath.Split(PathSeparator);
           }

           return new string[0];
       }

       // function related to directory
       static public string GetPathRoot(string path)
       {
           if (string.IsNullOrEmpty(path))
           {
               return null;
           }

           string root = Path.GetPathRoot(path);

           // A relative path has an empty root, and every string starts with "", so "" is returned
           // rather than null.
           if (!path.StartsWith(root))
           {
               return null;
           }

           return root;
       }

       static public string GetFullPath(string path)
       {
           if (string.IsNullOrEmpty(path))
           {
               return null;
           }

           string root = Path.GetPathRoot(path);

           if (path.StartsWith(root))
           {
               return path;
           }

           if (path.StartsWith(PathSeparator + ""))
           {
               return root + path.Substring(1);
           }

           return root + path;
       }

       static public bool IsPathRooted(string path)
       {
           string root = Path.GetPathRoot(path);
           // Requiring a non-empty root makes relative paths false: "a\b" is false and "C:\a" is
           // true.
           return !string.IsNullOrEmpty(path) && root.Length > 0 && path.StartsWith(root);
       }

       static public bool IsRoot(string path)
       {
           string root = Path.GetPathRoot(path);
           // Only a path that is nothing but its root counts: "C:\" is true and "C:\a" is false.
           return !string.IsNullOrEmpty(path) && root.Equals(path);
       }

       static public bool IsDirectoryPath(string path)
       {
           return !string.IsNullOrEmpty(path) && path.EndsWith(PathSeparator + "");
       }

       static public string GetParentDirectory(string path)
       {
           if (string.IsNullOrEmpty(path))
           {
               return null;
           }
           if (IsRoot(path))
           {
               return null;
           }

           // A trailing separator is stripped before taking the directory, so "C:\a\b\" gives
           // "C:\a\". A file path such as "C:\a\b.txt" gives the same result through the else
           // branch.
           if (IsDirectoryPath(path))
           {
               int index = path.LastIndexOf(PathSeparator);

               if (index < 1)
               {
                   return null;
               }

               return GetDirectoryName(path.Remove(index));
           }
           else
           {
               return GetDirectoryName(path);
           }
       }

       static public string GetDirectoryName(string path)
       {
           if (string.IsNullOrEmpty(path))
           {
               return null;
           }

           // Keeps everything up to and including the last separator. A separator at index 0, or
           // none at all, gives null; "\a" and "a" both return null.
           int index = path.LastIndexOf(PathSeparator);
           if (index < 1)
           {
               return null;
           }

           // When the separator is already the last char, as in "C:\a\", the path is returned as
           // it is.
           if ((index + 1) < path.Length)
           {
               return path.Remove(index + 1);
           }
           else
           {
               return path;
           }
       }

       /// <summary>
       /// Empty or null parts are skipped. Runs of backslashes after the first character collapse
       /// to one, so { "C:\", "a" } gives "C:\a" and a network path keeps its leading "\\".
       /// </summary>
       static public string Combine(string[] array)
       {
           if ((array == null) || (array.Length < 1))
           {
               return null;
           }

           string result = "";

           // A separator is added only between non-empty parts, so skipped entries leave no gaps.
           bool isFirstEntry = true;
           foreach (string part in array)
           {
               if (!string.IsNullOrEmpty(part))
               {
                   if (isFirstEntry)
                   {
                       result += part;
                       isFirstEntry = false;
                   }
                   else
                   {
                       result += PathSeparator + part;
                   }
               }
           }

           // Replace multiple backslashes(\\) in result with single backslash(\), but a leading one
           return System.Text.RegularExpressions.Regex.Replace(result, @"(?<!^)\\{2,}", @"\");
       }

       static public string ToDirectoryPath(string path)
       {
           string root = Path.GetPathRoot(path);

           if (string.IsNullOrEmpty(path))
           {
               return root;
           }

           if (IsDirectoryPath(path))
           {
               return path;
           }

           // Appends one separator, so "C:\a" becomes "C:\a\".
           return path + PathSeparator;
       }

       /// <summary>
       /// This is the platform separator: backslash on Windows, forward slash on most other
       /// systems.
       /// </summary>
       static public readonly char PathSeparator = Path.DirectorySeparatorChar;

       // This Function Return '0' for Success or '!0' for Failure
       static public int WriteToFile(string fileName, string contents)
       {
           try
           {
               // StreamWriter replaces any existing file and writes UTF-8. Any exception while
               // opening or writing is turned into the return value 2.
               using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
               {
                   sw.Write(contents);
               }
           }
           catch (Exception)
           {
               return 2;
           }
          
           return 0;
       }

       // Return the Output String From File
       static public string ReadFile2String(string path)
       {
           // Unlike WriteToFile, exceptions reach the caller here. StreamReader detects a byte
           // order mark, so files starting with FF FE are read as UTF-16.
           using (StreamReader stream = new StreamReader(path)) {
               string str = stream.ReadToEnd();
               return str;
           }
       }
       
   }
}
