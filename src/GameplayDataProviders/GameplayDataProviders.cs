// The namespace that the conditions and rewards import; none of its types is used here.
namespace GameplayDataProviders { }
