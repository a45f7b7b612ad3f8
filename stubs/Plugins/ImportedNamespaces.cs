// Stand-in for plug-in namespaces the game imports but whose types it never uses (PCSDK, PDHelper, FullInspector, PathologicalGames, SimpleJson): one placeholder each so `using X;` compiles.
namespace PCSDK { internal class Placeholder { } }
namespace PDHelper { internal class Placeholder { } }
namespace FullInspector { internal class Placeholder { } }
namespace PathologicalGames { internal class Placeholder { } }
namespace SimpleJson { internal class Placeholder { } }
