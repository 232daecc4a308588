/*
 * Declares the internal contract for platform-specific Play Games work: token clients, player
 * stats and popup gravity on a native API client pointer, and platform configuration.
 */
namespace GooglePlayGames {
  using System;
  using GooglePlayGames.BasicApi;
  using GooglePlayGames.Native;
  using GooglePlayGames.Native.PInvoke;
  using UnityEngine;

  internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

  internal interface IClientImpl {
    TokenClient CreateTokenClient(bool reset);
    void GetPlayerStats(IntPtr apiClientPtr,
        Action<CommonStatusCodes, PlayerStats> callback);

    void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

    PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
  }
}
