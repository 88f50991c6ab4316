/*
 * Abstract base holding a resource path, file extension and progress and finish callbacks, with
 * preloading switched on statically.
 */
using System;
using UnityEngine;

public abstract class DataLoader
{
    protected static readonly bool m_isPreloadData;

    static DataLoader()
    {
        m_isPreloadData = true;
    }

    protected readonly string m_resourcePath;
    protected readonly string m_fileExtention;
    protected Action<int, int> m_progress;
    protected Action m_finished;
}
