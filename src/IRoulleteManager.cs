/*
 * RunRoullete returns an IEnumerator over RoulleteItemNew entries and takes an IRoulleteUser.
 */
using System.Collections;
using System.Collections.Generic;

public interface IRoulleteManager
{
    IEnumerator RunRoullete(List<RoulleteItemNew> items, IRoulleteUser user);
}
