// The host: stand-in of the Unity player; filled by its own issue.
class Program { static void Main(string[] args) { } }
