/*
 * Checks that ConvertSum spells each amount in capitals, with two digits after 元 and one 零 for a
 * gap of skipped places, and returns a fixed message for 1000000000000.
 */
using Xunit;

namespace TeltaBex.Tests
{
	public class ConvertMoneyTests
	{
		[Theory]
		[InlineData("10005.5", "壹万零伍元伍零")]
		[InlineData("0.05", "零元零伍")]
		[InlineData("10", "壹十元零零")]
		[InlineData("1105", "壹千壹百零伍元零零")]
		[InlineData("10000", "壹万元零零")]
		[InlineData("11000000", "壹千壹百万元零零")]
		[InlineData("11000005", "壹千壹百万零伍元零零")]
		[InlineData("100000001", "壹亿零壹元零零")]
		[InlineData("100100000", "壹亿零壹十万元零零")]
		[InlineData("101000000", "壹亿零壹百万元零零")]
		[InlineData("111000000", "壹亿壹千壹百万元零零")]
		[InlineData("999999999999.99", "玖千玖百玖十玖亿玖千玖百玖十玖万玖千玖百玖十玖元玖玖")]
		[InlineData("1000000000000", "翻译文字超出最大程度")]
		public void SpellsAmountInCapitals(string amount, string expected)
		{
			// The invariant culture makes "." the decimal point on any machine.
			Assert.Equal(expected, new ConvertMoney().ConvertSum(decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture)));
		}
	}
}
