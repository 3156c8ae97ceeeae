/*
 * Hooks a transpiler onto StaticTextureAtlas.CalcRectsForAtlasNew when the mod is constructed, so
 * each int returned by Mathf.CeilToInt(float) in that method has Padding added. The constructor
 * passes its Harmony instance to Patch, which looks the method up by name and logs a warning
 * instead of patching if it is missing.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using HarmonyLib;
using UnityEngine;
using Verse;

namespace AtlasPadding
{
    public class AtlasPaddingMod : Mod
    {
        public AtlasPaddingMod(ModContentPack content)
            : base(content)
        {
            var harmony = new Harmony("rimworld.modder.atlaspadding");
            StaticTextureAtlasPatch.Patch(harmony);
        }
    }

    public static class StaticTextureAtlasPatch
    {
        // Added to the result of every Mathf.CeilToInt call in the atlas rect calculation.
        private const int Padding = 8;

        public static void Patch(Harmony harmony)
        {
            var target = AccessTools.Method(typeof(StaticTextureAtlas), "CalcRectsForAtlasNew");
            if (target == null)
            {
                Log.Warning("StaticTextureAtlas.CalcRectsForAtlasNew not found; atlas padding patch skipped.");
                return;
            }

            harmony.Patch(target, transpiler: new HarmonyMethod(typeof(StaticTextureAtlasPatch), nameof(CalcRectsForAtlasNew_Transpiler)));
        }

        /// <summary>
        /// Each original instruction is yielded unchanged. After a call to the single-float
        /// CeilToInt overload, ldc.i4 Padding and add follow it, so a ceiling of 13 leaves 21 on
        /// the stack.
        /// </summary>
        private static IEnumerable<CodeInstruction> CalcRectsForAtlasNew_Transpiler(IEnumerable<CodeInstruction> instructions)
        {
            var ceilToInt = AccessTools.Method(typeof(Mathf), nameof(Mathf.CeilToInt), new[] { typeof(float) });
            int patched = 0;
            foreach (var instruction in instructions)
            {
                yield return instruction;
                if (instruction.Calls(ceilToInt))
                {
                    yield return new CodeInstruction(OpCodes.Ldc_I4, Padding);
                    yield return new CodeInstruction(OpCodes.Add);
                    patched++;
                }
            }

            // This check runs only after the whole instruction stream has been enumerated, so it
            // warns once when no call matched.
            if (patched == 0)
                Log.Warning("StaticTextureAtlas.CalcRectsForAtlasNew transpiler matched no Mathf.CeilToInt calls; atlas padding inactive.");
        }
    }
}
