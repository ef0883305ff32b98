/*
 * Adds an extension that asks the game for the index of a ped bone, given its bone id.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Windows.Forms;

public static class Utils
{
    public static int PedBoneIndex(this Ped p, int boneId)=> Function.Call<int>(Hash.GET_PED_BONE_INDEX, p, boneId);
}
