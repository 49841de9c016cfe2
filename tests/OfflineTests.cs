/*
 * Asserts that Globals.IsOffline reports online once the client is installed.
 */
using WELDAZO.Config;
using Xunit;

public class OfflineTests
{
    [Fact]
    public void OnlineWhileAnInterfaceOtherThanLoopbackIsUp()
    {
        Client.Install();
        Assert.False(Globals.IsOffline());
    }
}
