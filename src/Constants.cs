/*
 * Build-wide constants: version strings used in resource update checks, game and platform ids,
 * dialog result codes and a level cap. It also holds a reference screen size of 640 by 1136 with a
 * scale factor, which are static fields and not constants, so other code can change them.
 */
using UnityEngine;

public static class Constants {

	public const string GameVersion = "0.1.0";
	
	public const string AssetsVersion = "0.1.0"; //主程序对应的资源文件版本号，用来资源更新判断
	public const string CoreVersion = "0.1.0";
	public const string DataVersion = "0.1.0";
	
	
	public const string GameId = "111111";
	public const string PlatfromId = "1";

	public const string GameName = "";

	public const int ID_OK = 1;
	public const int ID_CANCEL = 0;

    public const int Max_Level = 21;
	
	public static float Screen_Weight = 640f;
	public static float Screen_Height = 1136f;
	public static float Screen_Scale  = 1.0f;
}
