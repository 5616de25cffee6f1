/*
 * Declares an empty generic class with no members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections;

namespace Assets.Scripts.Lobby
{
    class ArrayList<T>
    {
    }
}
