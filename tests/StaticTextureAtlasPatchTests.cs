/*
 * Checks the padding patch two ways: once the mod is constructed, the stubbed atlas layout must
 * come out with larger sides, and the transpiler, given a body with no CeilToInt call, must return
 * one instruction and warn once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using HarmonyLib;
using Verse;
using Xunit;

namespace AtlasPadding.Tests
{
    public class StaticTextureAtlasPatchTests
    {
        [Fact]
        public void ModLoadPadsEveryCeilToIntResult()
        {
            new AtlasPaddingMod(new ModContentPack());
            var rects = StaticTextureAtlas.CalcRectsForAtlasNew(new[] { 12.5f, 4f });
            // The stub alone gives sides 13 and 4; the expected 21 and 12 are each 8 larger, and
            // the second x is the first padded width.
            Assert.Equal(new[] { (0, 0, 21, 21), (21, 0, 12, 12) }, rects);
        }

        [Fact]
        public void TranspilerWarnsOnceWhenNoCallMatches()
        {
            var warnings = new StringWriter();
            // The stub's Log.Warning writes to Console.Error, so this captures the warning.
            Console.SetError(warnings);
            var transpiler = typeof(StaticTextureAtlasPatch).GetMethod("CalcRectsForAtlasNew_Transpiler", BindingFlags.NonPublic | BindingFlags.Static);
            // A lone ret holds no CeilToInt call to match.
            var output = (IEnumerable<CodeInstruction>)transpiler.Invoke(null, new object[] { new[] { new CodeInstruction(OpCodes.Ret) } });
            Assert.Single(output);
            Assert.Single(warnings.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries), line => line.Contains("matched no Mathf.CeilToInt calls"));
        }
    }
}
