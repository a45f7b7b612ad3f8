/*
 * Masks numbers by XOR with fixed keys, so the stored value differs from the real one. Applying
 * XOR twice restores the input, so SetVal and GetVal are the same operation and GetVal(SetVal(x))
 * returns x for both ints and floats.
 */
using UnityEngine;
using System.IO;

public class Cxor
{

	private static uint secretKey1 = 2863311530;
	private static int secretKey3 = 1431655765;

	public static int GetVal(int theVal)
    {

		return theVal ^ secretKey3;
	}
	
	public static int SetVal(int theVal)
    {

		return theVal ^ secretKey3;
	}
	
	public static float SetVal(float theVal)
	{
		using (MemoryStream target = new MemoryStream())
        {
			using (BinaryWriter bw = new BinaryWriter(target))
            {
                using (BinaryReader br = new BinaryReader(target))
                {
					// The float's four bytes are reread as a uint, masked, written back over the
					// same bytes and read again as a float. The position resets are needed because
					// the writer and reader share one stream.
					bw.Write(theVal);
					br.BaseStream.Position = 0;
					
					uint temp = br.ReadUInt32();
					temp ^= secretKey1;
					
					bw.BaseStream.Position = 0;
					bw.Write(temp);

					br.BaseStream.Position = 0;
					
					float newValSingle = br.ReadSingle();
					
					return newValSingle;
				}
			}
		}
	}
	
	public static float GetVal(float theVal)
	{		
		using (MemoryStream target = new MemoryStream())
        {
			using (BinaryWriter bw = new BinaryWriter(target))
            {
                using (BinaryReader br = new BinaryReader(target))
                {					
					bw.Write(theVal);
					br.BaseStream.Position = 0;
					
					uint temp = br.ReadUInt32();
					temp ^= secretKey1;
					
					bw.BaseStream.Position = 0;
					bw.Write(temp);
					br.BaseStream.Position = 0;
					
					float newValSingle = br.ReadSingle();
					
					return newValSingle;
				}
			}
		}
	}
}
