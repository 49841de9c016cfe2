/*
 * Checks that each LoggerClass.LoggerObj level writes one tab-separated line of level name, module
 * name and message to the client log, in call order.
 */
using System;
using System.Linq;
using WELDAZO;
using Xunit;

public class LoggerTests
{
    [Fact]
    public void EveryLevelReachesTheClientLoggerWithTheModuleName()
    {
        Client.Install();
        LoggerClass log = LoggerClass.LoggerObj;
        log.debug("d");
        log.info("i");
        log.user("u");
        log.warn("w");
        log.error("e");
        log.critical("c");
        log.error("while sending: ", new InvalidOperationException("boom"));

        // Only lines carrying the module name are kept, so other entries in the client log cannot
        // shift the indexes checked below.
        string[] lines = Client.Log().Where(l => l.Contains("\tTMPlugin2007\t")).ToArray();
        // The level names do not match the method names: info becomes llTrace, error becomes
        // llMinorError and critical becomes llError.
        Assert.Equal(new[] {
            "llDebug\tTMPlugin2007\td", "llTrace\tTMPlugin2007\ti", "llUser\tTMPlugin2007\tu",
            "llWarning\tTMPlugin2007\tw", "llMinorError\tTMPlugin2007\te", "llError\tTMPlugin2007\tc" }, lines.Take(6));
        // The exception's message follows the text, then a literal backslash-n and more text, so
        // only the start is compared.
        Assert.StartsWith("llMinorError\tTMPlugin2007\twhile sending: boom\\n", lines[6]);
    }
}
