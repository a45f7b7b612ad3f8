/*
 * Abstract networked variant of IAchievement that adds no members.
 */
using UnityEngine;

public abstract class Achievement4Net<T> : IAchievement<T>
{
}
