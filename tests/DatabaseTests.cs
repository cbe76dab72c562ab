/*
 * Drives the game scene through Start in two xUnit facts. The first checks that MySqlConnected
 * logs a successful database connection, then writes and reads an account back. The second runs
 * the scene for a second with Start's defaults and checks the offline fallbacks.
 */
using System;
using System.IO;
using Xunit;

public class DatabaseTests
{
    [Fact]
    public void MySqlConnectedChecksTheConnectionThenWritesAndReadsAccounts()
    {
        using (var start = new Start())
        {
            start.Game.Wait(0.2);
            Assert.Contains("Подключение к БД успешно...", start.Show("MySqlConnected.servLog"));
            start.Do("click MySqlConnected.setMySql", "click MySqlConnected.readMySql");
            Assert.Contains("TestMysql", start.Show("MySqlConnected.PlayerName"));
        }
    }
}

public class StartTests
{
    [Fact]
    public void TheSceneRunsWithNoServerWithoutAComponentFailingEveryFrame()
    {
        StringWriter log = new StringWriter();
        TextWriter was = Console.Out;
        // Console output is captured so that any EXCEPTION line printed during that second fails
        // the test, and the finally puts the original writer back even when an assertion throws.
        Console.SetOut(log);
        try
        {
            using (var start = new Start())
            {
                start.Game.Wait(1);
                Assert.Equal("wap", start.Show("Clients.wapnet"));
                Assert.Equal("Ошибка подключения", start.Show("PlayerClient.infMesg"));
                Assert.DoesNotContain("EXCEPTION", log.ToString());
            }
        }
        finally { Console.SetOut(was); }
    }
}
