// The tests reach the worklist's folder tree, folder lists and grids, which are internal to the program.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
