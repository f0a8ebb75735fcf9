using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;

internal class Module1
{
	[DllImport("kernel32.dll", EntryPoint = "VirtualProtect")]
	private static extern unsafe bool VirtualProtect(byte* p0, int p1, uint p2, ref uint p3);

	/// <summary>
	/// Returns null unless the caller is in this same assembly; otherwise XORs each char with key,
	/// and the cast to char keeps only the key's low 16 bits.
	/// </summary>
	public static string SERT(string text, int key)
	{
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder builder = new StringBuilder();
		for (int index = 0; index < text.Length; index++)
		{
			char current = text[index];
			builder.Append((char)(current ^ key));
		}
		return builder.ToString();
	}

	/// <summary>
	/// XOR with the key repeated over the text; applying it twice with the same key gives back the
	/// input.
	/// </summary>
	public static string XorDecode(string text, string key)
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int index = 0; index < text.Length; index++)
		{
			char textChar = text[index];
			// An empty key makes the modulo throw DivideByZeroException.
			char keyChar = key[index % key.Length];
			stringBuilder.Append((char)(textChar ^ keyChar));
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Same operation as XorDecode, since XOR is its own inverse.
	/// </summary>
	public static string XorEncode(string text, string key)
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int index = 0; index < text.Length; index++)
		{
			char textChar = text[index];
			char keyChar = key[index % key.Length];
			stringBuilder.Append((char)(textChar ^ keyChar));
		}
		return stringBuilder.ToString();
	}
}
