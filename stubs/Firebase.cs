// Stand-in for Firebase Analytics: BombPlant imports the namespace and calls nothing in it.
namespace Firebase.Analytics { }
