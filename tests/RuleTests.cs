using Xunit;

public class RuleTests
{
    [Fact]
    public void PlatNumGrowsOneARingFromLevelThreeAndStopsAtSixtyEight()
    {
        Assert.Equal(18, Difficult.PlatNum(0));
        Assert.Equal(18, Difficult.PlatNum(2));
        Assert.Equal(19, Difficult.PlatNum(3));
        Assert.Equal(68, Difficult.PlatNum(52));
        Assert.Equal(68, Difficult.PlatNum(500));
    }
}
