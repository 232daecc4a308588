/*
 * Checks that MyDebug's three log calls reach the host log only when the islog preference is
 * exactly "true", matching case, and that they stay silent when it is unset.
 */
using MySystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Rules of first-commit classes that need no scene.</summary>
public class EngineRulesTests
{
    [Theory]
    [InlineData("true", true)]
    [InlineData("True", false)]
    [InlineData(null, false)]
    public void MyDebug_logs_only_when_islog_is_exactly_true(string islog, bool logs)
    {
        Play.Fresh();
        if (islog != null) PlayerPrefs.SetString("islog", islog);
        MyDebug.Log("probe");
        MyDebug.LogWarning("probe");
        MyDebug.LogError("probe");
        Assert.Equal(logs ? 3 : 0, EngineHost.Log.Count);
    }
}
