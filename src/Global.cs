/// <summary>
/// Screen settings: a 640 x 1136 portrait screen, 100 pixels to a unit.
/// </summary>
public static class Global {
	public static float BaseTopLeftX = -3.2f;
	public static float BaseTopLeftY = 5.68f;
	public static float PixelToUnits = 100;
	// ステータスボードはStatusBoardの行に従う
	public static bool isTwoParamater = false;
}
