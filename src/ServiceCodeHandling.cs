namespace TordeRel.UnlockCode {
	/// <summary>
	/// What the unlock-code screen is handed; the screen itself is not in this project.
	/// </summary>
	public static class ServiceCodeHandling {
		/// <summary>The scene that the unlock-code screen loads on exit.</summary>
		public static string sceneToLoadOnExit;
	}
}
