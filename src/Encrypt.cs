/*
 * Turns a string into upper-case hex by XOR-ing each character with a repeating key and writing
 * each result as at least two hex digits.
 */
using System;

namespace Selvaria
{

	internal class Encrypt
	{
		public static string ENCRYPT(string P_PWD)
        {
		    string ret_str = "";
		    string P_CODE = "ENCRYPTION_KEY_PLACEHOLDER";
		    int tmp1 = 0;
		    for (int j = 0; j <= P_PWD.Length-1; j++)
		    {						
			    char num1 = Convert.ToChar(P_PWD.ToCharArray()[j]);
			    // Character j is paired with key character (j+1) mod key length, so the key starts
			    // at its second character.
			    tmp1 = Convert.ToChar(P_CODE.Substring((j + 1) % P_CODE.Length,1).ToCharArray()[0]);
			    string num1_v = Convert.ToString(num1 ^ tmp1,16);
			    if (num1_v.Length == 1)
                    num1_v = "0" + num1_v;
			    ret_str = ret_str + num1_v;
		    }
		    return ret_str.ToUpper();
        }
	}
}
