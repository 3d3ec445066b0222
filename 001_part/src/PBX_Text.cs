using System.Globalization;
using System.Text;

/// <summary>
/// Text helpers of the framework: numbers with thousands separators, prices, UTF-8 bytes.
/// </summary>
public static class PBX_Text
{
	/// <summary>
	/// 1234567 gives "1,234,567".
	/// </summary>
	public static string ConvertNumberTo3DigitComma( int value )
	{
		return value.ToString( "#,##0", CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// Up to two decimals: 1234.5 gives "1,234.5", 45 gives "45".
	/// </summary>
	public static string ConvertNumberTo3DigitComma( float value )
	{
		return value.ToString( "#,##0.##", CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// The price in the device's currency format.
	/// </summary>
	public static string ConvertCurrency( float price )
	{
		return price.ToString( "C", CultureInfo.CurrentCulture );
	}

	public static byte[] StringToUTF8ByteArray( string text )
	{
		return Encoding.UTF8.GetBytes( text );
	}
}
