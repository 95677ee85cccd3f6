// Stand-in for Futile, the game's 2D renderer: it draws nothing, but keeps which images are loaded.
using System;
using System.Collections.Generic;
using System.IO;

public class Futile
{
    // Set by the host, which knows where the mod lies.
    public static FAtlasManager atlasManager = null!;
}

public class FAtlasManager
{
    private readonly string modFolder;
    private readonly HashSet<string> images = new HashSet<string>();

    public FAtlasManager(string modFolder)
    {
        this.modFolder = modFolder;
    }

    public void LoadImage(string path)
    {
        File.ReadAllBytes(Path.Combine(modFolder, path + ".png"));
        images.Add(path);
    }

    internal bool HasImage(string name) => images.Contains(name);
}

public class FSprite
{
    public float x;
    public float y;
    public float width;
    public float height;
    public bool isVisible = true;

    public FSprite(string name, bool quad)
    {
        if (!Futile.atlasManager.HasImage(name))
        {
            throw new Exception($"FSprite: no image named {name} was loaded");
        }
    }
}

public class FContainer
{
    public void AddChild(FSprite sprite)
    {
    }
}

public enum FLabelAlignment
{
    Center,
    Left
}
