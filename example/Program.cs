// Does the game's part: constructs the mod, then lays out an atlas for the sizes on the command line.
using System;
using System.Globalization;
using System.Linq;
using AtlasPadding;
using Verse;

new AtlasPaddingMod(new ModContentPack());
var sizes = args.Select(arg => float.Parse(arg, CultureInfo.InvariantCulture)).ToArray();
foreach (var rect in StaticTextureAtlas.CalcRectsForAtlasNew(sizes))
    Console.WriteLine(rect);
