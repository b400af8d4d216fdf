// Stand-in for the native share plug-in: it prints what is shared.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Console.WriteLine("Share " + title + ": " + url);
    }
}
