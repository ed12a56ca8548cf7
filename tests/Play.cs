using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Runs the host example as a player would: from the splash, with typed commands, on a fresh save
// folder that each run of the same Play keeps, and the random sequence of the given seed.
public class Play
{
    public const string ToMenu = "wait 3.1";
    public readonly string Save = Directory.CreateTempSubdirectory().FullName;
    private readonly int seed;

    public Play(int seed = 1) => this.seed = seed;

    // What the program printed; each show starts with "scene ".
    public string Run(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Example.dll")}\" --save \"{Save}\" --seed {seed}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using Process process = Process.Start(start);
        process.ErrorDataReceived += (sender, e) => { };
        process.BeginErrorReadLine();
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    public string[] Screens(params string[] commands) => Run(commands).Split("scene ");

    // A world's saved stars, level by level from the first; the rest have none.
    public void Stars(int world, params int[] stars) =>
        File.WriteAllText(Path.Combine(Save, $"StarWorld_{world}.xml"), "<StarWorld>" +
            string.Concat(Enumerable.Range(0, 64).Select(i => $"<Level><Score>0</Score><Star>{(i < stars.Length ? stars[i] : 0)}</Star></Level>")) + "</StarWorld>");

    // The cells of a screen's board map that show c, as (column, row).
    public static HashSet<(int x, int y)> Cells(string screen, char c) =>
        Regex.Matches(screen, @"^ ?(\d+) ([.#+]{10})$", RegexOptions.Multiline)
            .SelectMany(m => Enumerable.Range(0, 10).Where(x => m.Groups[2].Value[x] == c).Select(x => (x, int.Parse(m.Groups[1].Value))))
            .ToHashSet();
}
