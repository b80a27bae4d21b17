using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using pp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts stubs/SqlServer on a free loopback port with a new database file holding WF-MAG's tables and
/// przyklad.sql, and points SQL.connStr at it; one for each test class that asks for it.
/// </summary>
public class Serwer : IDisposable
{
    private readonly Process proces;
    private readonly string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    public Serwer() : this("wfmag.sql", "przyklad.sql")
    {
    }

    protected Serwer(params string[] pliki)
    {
        string katalog = AppDomain.CurrentDomain.BaseDirectory;
        TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
        wolny.Start();
        int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
        wolny.Stop();

        string argumenty = "\"" + Path.Combine(katalog, "SqlServer.exe") + "\" " + port + " \"" + plik + "\"";
        foreach (string sql in pliki)
            argumenty += " \"" + Path.Combine(katalog, sql) + "\"";
        proces = Process.Start(new ProcessStartInfo("mono", argumenty) { UseShellExecute = false, RedirectStandardOutput = true });
        proces.StandardOutput.ReadLine();
        SQL.connStr = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=sa";
    }

    public void Dispose()
    {
        proces.Kill();
        proces.WaitForExit();
        File.Delete(plik);
    }
}

/// <summary>
/// WF-MAG's tables without rows, as before the add-on is set up.
/// </summary>
public class SerwerBezDanych : Serwer
{
    public SerwerBezDanych() : base("wfmag.sql")
    {
    }
}

public class SerwerStaryWfMag : Serwer
{
    public SerwerStaryWfMag() : base("wfmag.sql", "przyklad.sql", "stary.sql")
    {
    }
}
