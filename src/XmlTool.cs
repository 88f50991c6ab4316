/*
 * Provides a parser exception that carries line and column, and a Hashtable-based XML node whose
 * values are read by '>'-separated paths, with XMLNodeList as an ArrayList used as a stack.
 */
using System;
using System.Collections;

/// <summary>
/// This exception is thrown when parser found any xml invalid structure.
/// </summary>
class SmallXmlParserException : SystemException
{
	int line;
	int column;
	public SmallXmlParserException(string msg, int line, int column)
		: base(String.Format("{0}. At ({1},{2})", msg, line, column))
	{
		this.line = line;
		this.column = column;
	}

	public int Column { get { return column; } }
	public int Line { get { return line; } }
}

public class XMLNode : Hashtable
{
    public XMLNode() :base()
    {
    }

    public XMLNodeList GetNodeList(string path)
    {
        return this.GetObject(path) as XMLNodeList;
    }    

    public XMLNode GetNode(string path)
    {
        return this.GetObject(path) as XMLNode;
    }

    public string GetValue(string path)
    {
        return this.GetObject(path) as string;
    }

    /// <summary>
    /// Walks the path one segment at a time: a key that yields a list makes the next segment an
    /// integer index into it, and any other value is returned at once, ignoring later segments. For
    /// "a&gt;0&gt;b", n["a"] is a list, item 0 becomes n, then n["b"] is returned.
    /// </summary>
    private object GetObject(string path)
    {
		string[] pathSplit = path.Split('>');
		XMLNode n = this;
		XMLNodeList nl = null;
		bool isLastList = false;
		object obj;

		for (int i = 0; i < pathSplit.Length; i++) {
			if (isLastList) {
				n = (XMLNode)nl [int.Parse (pathSplit [i])];
				obj = n;
				isLastList = false;
			} else {
				obj = n [pathSplit [i]];
				if (obj is ArrayList) {
					nl = (XMLNodeList)obj;
					isLastList = true;
					continue;
				} else {
					return obj;
				}	
			}
		}
		if (isLastList) {
			return nl;
		} else {
			return n;
		}
    }
}

public class XMLNodeList : ArrayList
{
    public XMLNodeList() : base()
    {
    }
    
    public XMLNode Pop()
    {
        XMLNode res = null;
        // Throws on an empty list, since index Count - 1 is -1.
        res = (XMLNode)this[this.Count - 1];
        this.Remove(res);
        return res;
    }

    public int Push(XMLNode item)
    {
        this.Add(item);
        return this.Count;
    }
}
