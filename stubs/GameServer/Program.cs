// Stand-in of the game's servers (locator and game server); filled by its own issue.
class Program { static void Main(string[] args) { } }
