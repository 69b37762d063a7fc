/// <summary>
/// 场景名称
/// </summary>
public enum SceneNameEnum
{
    GameScene,
    LoadGame
}
