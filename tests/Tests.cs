/*
 * xUnit builds a new instance per test, so each test gets its own pyftpdlib server over a fresh
 * temporary directory, started in the constructor and killed in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

public class Tests : IDisposable
{
    string dir = Directory.CreateTempSubdirectory().FullName;
    string local = Path.GetTempFileName();
    Process server;

    public Tests()
    {
        server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p 2121 -w -u user -P secret -d {dir}") { RedirectStandardError = true });
        // Waits for the server's startup message on stderr so uploads don't race its listener.
        while (!server.StandardError.ReadLine().Contains("starting FTP server")) { }
    }

    public void Dispose()
    {
        server.Kill();
        server.WaitForExit();
    }

    [Fact]
    public void UploadsFileWhole()
    {
        File.WriteAllText(local, "first line\nsecond line\n");
        new FtpFileTransfer().uploadFileUsingFTPn("ftp://127.0.0.1:2121/a.txt", local, "user", "secret");
        // Compares the whole content, so a truncated or newline-altered upload fails.
        Assert.Equal(File.ReadAllText(local), File.ReadAllText(Path.Combine(dir, "a.txt")));
    }

    [Fact]
    public void WrongPasswordThrows()
    {
        Assert.Throws<WebException>(() => new FtpFileTransfer().uploadFileUsingFTPn("ftp://127.0.0.1:2121/a.txt", local, "user", "wrong"));
    }
}
