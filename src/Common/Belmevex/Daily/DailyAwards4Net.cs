/*
 * Abstract networked variant of IDailyAwards with no members of its own.
 */
using UnityEngine;

public abstract class DailyAwards4Net : IDailyAwards
{
}
