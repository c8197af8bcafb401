public static class Constants {

    public const string GAME_BUNDLE_ID = "com.studioexample.kidsbath";
    public const string GAME_NAME = "Kids Bath";
    //the publisher's page for more games
    public const string PUBLISHER_NAME = "StudioExample";
}
