/*
 * Checks the start-up record: seven licence setters, each refusing its first call and passing its
 * second.
 */
using Xunit;

public class LicenceTests : Start
{
    [Fact]
    public void firstSetLicenceOfEachLibraryIsRefusedAndSecondRunsUnlicensed()
    {
        Assert.Equal(7, Refusals.Count);
        foreach (bool[] aCalls in Refusals.Values)
        {
            Assert.True(aCalls[0]);
            Assert.False(aCalls[1]);
        }
    }
}
