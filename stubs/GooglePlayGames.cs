// Stand-in for the Google Play Games plug-in: the namespaces the scripts import, which they use nothing from.
namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }
namespace GooglePlayGames.BasicApi.Multiplayer { }
namespace GooglePlayGames.BasicApi.SavedGame { }
