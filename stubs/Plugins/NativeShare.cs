// Stand-in for the NativeShare plug-in (hands files to the phone's share sheet). There is no share
// sheet here: Share records the files that exist and hands them on to nothing.
using System.Collections.Generic;
using System.IO;

public class NativeShare
{
    internal static readonly List<string> Shared = new List<string>();
    private readonly List<string> files = new List<string>();

    public NativeShare AddFile(string filePath)
    {
        files.Add(filePath);
        return this;
    }

    public void Share()
    {
        foreach (string file in files)
        {
            if (File.Exists(file))
                Shared.Add(file);
        }
    }
}
