/*
 * Screen class for the game scene. InitScreen loads role resources and queues the Monster_hudie_01
 * animation with ResourcesLoader, and enabling the component sets and starts the sound for the
 * loaded scene.
 */
using UnityEngine;
using NorberoEngine;

public class GameScene : BaseScreen
{
    public override void ScreenStart()
    {
        
    }

    public static void InitScreen(NorbeRoMessage msg)
    {
        Singleton<RoleManager>.Instance.LoadRoleRes();
        Singleton<ResourcesLoader>.Instance.AddWaitLoadResource("Animation", 0, "res/role/Animation/Monster_hudie_01", null, null);
    }

    public override void ReleaseScreen()
    {
    }

    public static void LoadResSuccess()
    {
        Debug.Log("loading scene resource load success!");
    }

    void OnGUI()
    {
    }

    void OnEnable()
    {
        // SetSceneSound runs first so that PlaySceneSound uses the current scene's name.
        Singleton<PlaySoundManager>.Instance.SetSceneSound(Application.loadedLevelName);
        Singleton<PlaySoundManager>.Instance.PlaySceneSound();
    }
}
