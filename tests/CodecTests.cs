/*
 * Round-trip tests for three codecs. ZipUtil packs request bodies, DES encrypts save text with a
 * string key, and Cxor hides ints and floats. Each test checks that the encoded form differs from
 * the input and that decoding gives the input back.
 */
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's own codecs: chat/leaderboard request bodies, the encrypted save, the XOR-kept numbers.
public class CodecTests
{
	[Fact]
	public void ZipUtil_RoundTripsARequestBody()
	{
		string body = "{\"playerId\":\"p1\",\"content\":\"你好, runner\",\"type\":0}";
		byte[] packed = ZipUtil.CompressIt(body);
		// The packed bytes must differ from the plain UTF-8 bytes, so a pass-through coder cannot
		// satisfy the round trip alone.
		Assert.NotEqual(Encoding.UTF8.GetBytes(body), packed);
		Assert.Equal(body, ZipUtil.Uncompress2Str(packed));
	}

	[Fact]
	public void ZipUtil_UncompressOfGarbageGivesNull()
	{
		// Five bytes that are not a valid packed stream must give null, not throw.
		Assert.Null(ZipUtil.Uncompress2Str(new byte[] { 1, 2, 3, 4, 5 }));
	}

	[Fact]
	public void DES_EncryptsASaveTextAndDecryptsItBack()
	{
		string save = "<Vo_Player><gold>120</gold></Vo_Player>";
		string secret = DES.EncryptDES(save, "12345678abc");
		Assert.NotEqual(save, secret);
		Assert.Equal(save, DES.DecryptDES(secret, "12345678abc"));
		// Decrypting with a different key must not give the original text back.
		Assert.NotEqual(save, DES.DecryptDES(secret, "87654321abc"));
	}

	[Fact]
	public void Cxor_HidesAndRestoresIntsAndFloats()
	{
		// The hidden form of 250 must not be 250 itself; the next two lines check that ints and
		// floats are restored exactly.
		Assert.NotEqual(250, Cxor.SetVal(250));
		Assert.Equal(250, Cxor.GetVal(Cxor.SetVal(250)));
		Assert.Equal(3.75f, Cxor.GetVal(Cxor.SetVal(3.75f)));
	}
}
