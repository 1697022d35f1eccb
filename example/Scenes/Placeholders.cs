/// <summary>Scenes whose building is still to come: each says so and holds nothing.</summary>
