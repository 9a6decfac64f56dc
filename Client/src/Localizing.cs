using System;
using System.Collections.Generic;
using System.IO;
using Common.Types;
using Newtonsoft.Json;

/// <summary>
/// The game's text by key, read from Localization.json beside the program; an unknown key is
/// shown as it is.
/// </summary>
public class Localizing
{
    private static Localizing _instance;

    private readonly Dictionary<string, string> _texts;

    private Localizing()
    {
        _texts = JsonConvert.DeserializeObject<Dictionary<string, string>>(
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Localization.json")));
        LocalizedText.Localize = GetValue;
    }

    public static Localizing Instance
    {
        get { return _instance ?? (_instance = new Localizing()); }
    }

    public LocalizedText MessageBox_OK
    {
        get { return new LocalizedText { Key = "UI.MessageBox.OK" }; }
    }

    public LocalizedText MessageBox_Input_NickName
    {
        get { return new LocalizedText { Key = "UI.MessageBox.Input.NickName" }; }
    }

    public string GetValue(string key)
    {
        string text;
        return _texts.TryGetValue(key, out text) ? text : key;
    }
}
