/*
 * Stand-in for the game's own assembly, which is not rebuilt here: only the members this mod and its
 * host example call, written from those callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Verse
{
    public class ModContentPack
    {
    }

    public class Mod
    {
        public Mod(ModContentPack content)
        {
        }
    }

    public static class Log
    {
        public static void Warning(string text) => Console.Error.WriteLine(text);
    }

    public static class StaticTextureAtlas
    {
        // Lays the textures out left to right in one row; each rect is (x, y, width, height) and its
        // sides are the texture's size rounded up.
        public static List<(int x, int y, int width, int height)> CalcRectsForAtlasNew(float[] sizes)
        {
            var rects = new List<(int x, int y, int width, int height)>();
            int x = 0;
            foreach (var size in sizes)
            {
                int side = Mathf.CeilToInt(size);
                rects.Add((x, 0, side, side));
                x += side;
            }
            return rects;
        }
    }
}
