/*
 * Checks that IAPPair validates an order@trade result string, and that OrderUnit and IAPOrderCode
 * copy every field from their source.
 */
using Xunit;

public class PurchaseHelperTests
{
    /// <summary>
    /// A pair is valid only with an order before '@' and a trade after it. A trade made of zeros,
    /// an empty order and a missing '@' each make the pair invalid.
    /// </summary>
    [Theory]
    [InlineData("order1@trade1", true)]
    [InlineData("order1@00000000000000000000", false)]
    [InlineData("@trade1", false)]
    [InlineData("no-separator", false)]
    public void PairIsValidOnlyWithAnOrderAndARealTrade(string result, bool valid)
    {
        Assert.Equal(valid, new IAPPair(result).IsVaild());
    }

    [Fact]
    public void OrderUnitCopiesTheCodeSoLaterEditsDoNotReachIt()
    {
        var unit = new IAPCodeUnit { mCode = "c1", mPlatformCode = "p1", mAction = (int)EIAPAction.RebornPackage, mValue = "6", mDesc = "six" };
        var order = new OrderUnit();
        order.SetUnit(unit);
        // Editing the source after SetUnit does not reach the order, so SetUnit keeps its own
        // copy.
        unit.mCode = "changed";

        Assert.Equal("c1", order.mUnit.mCode);
        Assert.Equal("p1", order.mUnit.mPlatformCode);
        Assert.Equal((int)EIAPAction.RebornPackage, order.mUnit.mAction);
        Assert.Equal("6", order.mUnit.mValue);
        Assert.Equal("six", order.mUnit.mDesc);

        var code = new IAPOrderCode { mTargetCode = "t", mOrderType = 2, mOrdered = true };
        var copy = new IAPOrderCode(code);
        Assert.Equal("t", copy.mTargetCode);
        Assert.Equal(2, copy.mOrderType);
        Assert.True(copy.mOrdered);
    }
}
