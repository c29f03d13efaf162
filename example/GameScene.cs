using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What Unity does with the game's scene, which is not written here: the root object with the
/// game's managers, the screens that UtilsShare names with their widgets, blank audio, and the
/// server setting.
/// </summary>
public static class GameScene
{
    public static GameObject Build(string serverUrl)
    {
        httpGetUUIDCS.GetHttpUUID().server_url = serverUrl;

        GameObject root = new GameObject();
        root.name = "root";
        UtilsShare utils = root.AddComponent<UtilsShare>();
        root.AddComponent<UContainer>();
        root.AddComponent<HttpNetwork>();
        root.AddComponent<AndroidHelper>();
        root.AddComponent<AndroidSdkHelper>();

        foreach (FieldInfo field in typeof(UtilsShare).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            GameObject widget = new GameObject();
            widget.name = field.Name;
            widget.SetActive(false);
            field.SetValue(utils, widget);
        }
        utils.shopMenuWidget.AddComponent<shopWidgetCS>();
        utils.popWidget.AddComponent<popWidgetCS>();
        utils.gameUIWidget.AddComponent<gameRunUIWidget>();
        utils.gameUIWidget.AddComponent<gameRunWalkGoldCS>();
        utils.topAttributeTitleWidget.AddComponent<topAttributeTitleCS>();
        utils.choiceRoleUIWidget.AddComponent<choiceRoleUiCS>();
        utils.AttibuteUpgradeWidget.AddComponent<attributeUpgradeCS>();
        utils.duihuanWidget.AddComponent<inputPopWidgetCS>();
        utils.loadingWidget.AddComponent<loadingWidgetCS>();
        utils.mapMissionWidget.AddComponent<mapMissionCS>();
        utils.CountDownNuberWidget.AddComponent<countDownNumberCS>();
        utils.pauseWidget.AddComponent<pauseWidgetCS>();
        utils.gameWinWidget.AddComponent<gameWinWidgetCS>();
        utils.mapUIWidget.AddComponent<mapuiWidgetCs>();

        // Missing sound: blank clips.
        utils.musicBackgroundAudio = root.AddComponent<AudioSource>();
        utils.musicsourceAudio = root.AddComponent<AudioSource>();
        foreach (FieldInfo field in typeof(UtilsShare).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            AudioClip clip = new AudioClip();
            clip.name = field.Name;
            field.SetValue(utils, clip);
        }
        return root;
    }

    /// <summary>The keys named on a line, space-separated KeyCode names or numbers.</summary>
    public static KeyCode[] ParseKeys(string line)
    {
        return line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
    }
}
