/*
 * Wraps the Win32 private-profile functions to read and write the keys of one INI file, whose path
 * is fixed at construction. Every typed reader goes through IniReadValue and passes its default as
 * text, so a missing key returns that default after conversion.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Ini
{
	/// <summary>
	/// Zugriff auf Ini-Dateien über die Windows-API.
	/// </summary>
	public class IniFile
	{
		public string path;

		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="INIPath">Pfad der Ini-Datei</param>
		public IniFile(string INIPath)
		{
			path = INIPath;
		}

		public void IniWriteValue(string Section, string Key, string Value)
		{
			WritePrivateProfileString(Section, Key, Value, path);
		}

		public string IniReadValue(string Section, string Key, string sDef)
		{
			// The API fills at most 254 characters plus the terminator, so longer values come back
			// cut off.
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section, Key, sDef, temp, 255, path);
			return temp.ToString();
		}

		public int ReadInteger(string Section, string Key, int def)
		{
			string value = IniReadValue(Section, Key, def.ToString());
			// Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
			// outside the int range; ReadUInteger behaves the same way for uint.
			return System.Convert.ToInt32(value);
		}

		public uint ReadUInteger(string Section, string Key, uint def)
		{
			string value = IniReadValue(Section, Key, def.ToString());
			return System.Convert.ToUInt32(value);
		}

		public bool ReadBool(string Section, string Key, bool def)
		{
			string value = IniReadValue(Section, Key, def ? "1" : "0");
			// Any text other than exactly "0", including an empty value, reads as true.
			return !value.Equals("0");
		}

		public string ReadString(string Section, string Key, string def)
		{
			return IniReadValue(Section, Key, def);
		}
	}
}
