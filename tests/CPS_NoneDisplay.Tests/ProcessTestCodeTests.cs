/*
 * Checks that each measuring-code type survives the 24-digit table encoding and its decoding, and
 * that DCS codewords match worked Golay values.
 */
using CPS_NoneDisplay.Data;
using Xunit;

public class ProcessTestCodeTests
{
    [Theory]
    [InlineData(0, "88.5")]
    [InlineData(1, "D023N")]
    [InlineData(2, "D754I")]
    [InlineData(3, "0123456789ABCDEF01234567")]
    public void MeasuringCodeSurvivesTheTableEncoding(int type, string code)
    {
        string table = WriFreq.ToHexString(ProcessTestCode.LoadTextCode(code, type));

        Assert.Equal(24, table.Length);
        Assert.Equal(code, ProcessTestCode.ExplainTextCode(type, table));
    }

    [Fact]
    public void DcsCodewordIsTheGolayWordOfTheCode()
    {
        // D023N: data bits 100 000 010 011 = 0x813, check bits 0x763 from generator 0xC75.
        Assert.Equal(new byte[] { 0x40, 0x9F, 0x63 }, CPS_NoneDisplay.CommonFuncticon.caculateFMnormalcode("D023N", 0));
        // Type 1 is the 23-bit complement: 0x409F63 XOR 0x7FFFFF = 0x3F609C.
        Assert.Equal(new byte[] { 0x3F, 0x60, 0x9C }, CPS_NoneDisplay.CommonFuncticon.caculateFMnormalcode("D023N", 1));
        // Flipping the lowest check bit of D023N's word breaks the codeword, so decoding gives the
        // empty string.
        Assert.Equal("", CPS_NoneDisplay.CommonFuncticon.octal_code_process(new byte[] { 0x40, 0x9F, 0x62 }));
    }
}
