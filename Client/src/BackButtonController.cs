using System;
using System.Collections.Generic;

/// <summary>
/// What the device's back key closes: the newest screen added.
/// </summary>
public class BackButtonController
{
    private readonly List<Action> _backs = new List<Action>();

    public void OnAddBack(Action back)
    {
        _backs.Add(back);
    }

    public void OnRemoveBack(Action back)
    {
        _backs.Remove(back);
    }

    public void OnBack()
    {
        if (_backs.Count > 0)
            _backs[_backs.Count - 1]();
    }
}
