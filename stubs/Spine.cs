// Stand-in for the Spine runtime's Unity namespace: nothing of it is called, so it stays empty.
namespace Spine.Unity { }
