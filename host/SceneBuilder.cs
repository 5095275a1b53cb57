using System;
using UnityEngine;

/// <summary>
/// Stands in for the game's scene (not part of the first commit): creates its root objects, the
/// game's top-level controllers with the tags the scripts look up, and loads it. Everything else of
/// the scene's layout is filled in blank by the engine stand-in. No game logic here.
/// </summary>
public static class SceneBuilder
{
    public static void Build(bool withSignatureCheck)
    {
        Engine.BeginScene();
        if (withSignatureCheck)
            Root<VerifySolvizoGame>();
        Root<GameDataController>();
        Root<FileController>();
        Root<GameSoundController>();
        Root<SplashScreenManager>();
        Root<GameLoadingController>();
        Root<GameStrartController>();
        Root<UIController>("UIController");
        Root<Player>("Player");
        Root<ShopController>("shop");
        Root<IndustryController>("IndustryPanel");
        Root<PackControl>("pack");
        Root<GuidController>("guidController");
        Root<GameHintController>();
        Root<MainHintController>();
        Root<NetManager>();
        Root<SDkManager>();
        Root<ADManager>();
        Root<Pay>();
        Engine.EndScene();
    }

    static T Root<T>(string tag = null) where T : MonoBehaviour
    {
        GameObject obj = new GameObject(typeof(T).Name);
        if (tag != null)
            obj.tag = tag;
        return obj.AddComponent<T>();
    }
}
