/// <summary>Scenes whose building is still to come: each says so and holds nothing.</summary>
public static class DaySelectScene { public static void Build() { UnityEngine.Debug.Log("Day select scene: not built yet"); } }
public static class DayScene { public static void Build() { UnityEngine.Debug.Log("Day scene: not built yet"); } }
public static class DanceFloorScene { public static void Build() { UnityEngine.Debug.Log("Dance floor scene: not built yet"); } }
