using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins from an empty world with the menu, its own prefs file and its own log; a script
// that throws fails it.
public abstract class OyunTesti : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter eski = Console.Out;

    protected OyunTesti()
    {
        PlayerPrefs.dosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Console.SetOut(log);
        Program.Baslat();
    }

    protected void K(params string[] satirlar)
    {
        foreach (var s in satirlar) Program.Komut(s);
    }

    protected string Log() => log.ToString();

    public void Dispose()
    {
        Console.SetOut(eski);
        File.Delete(PlayerPrefs.dosya);
        Assert.DoesNotContain("Exception", Log());
    }
}
