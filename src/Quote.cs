/*
 * Counts how many objects are bound to each string key, and each object is bound to at most one
 * key. t2key holds each object's key and key2num the number of objects per key. Every unbinding
 * goes through _remove, which keeps both maps in step, drops a key when its count reaches zero and
 * calls onRemove.
 */
using System.Collections.Generic;
using com.priravo.utils;

/// <summary>
/// 引用器
/// </summary>
public class Quote<T> {
			
	Dictionary<T, string> t2key	= new Dictionary<T, string>();		//obj to key

	Dictionary<string, int> key2num = new Dictionary<string, int>();		//key to num
	
	public Quote() {
	}
    
	/// <summary>
	/// 增加一个引用 </summary>
	/// <returns> key的引用次数</returns>
	public int add(T t, string key) {
		
		// Binding to another key unbinds first: add(a,"k") then add(b,"k") returns 2, and
		// add(a,"j") then leaves "k" at 1 and returns 1.
		if(t2key.ContainsKey(t)) {
			string cur = t2key[t];
			if(cur == key) {			//如果绑定是相同的key则什么也不做
				return getNum(key);
			}else{	//绑定不同的key
				_remove(t);
			}
		}

		t2key.Add(t, key);
		
		if(key2num.ContainsKey(key)) {
			key2num[key]++;
		}else {
			key2num[key] = 1;
		}
		
		return key2num[key];
	}

	public string getValue(T key){
		if(t2key.ContainsKey(key)){
			return t2key[key];
		}
		return null;
	}

	/// <summary>
	/// 移除传入值相同的value的所有绑定的key，并返回被移除的key
	/// </summary>
	/// <returns>被移除的key数组.</returns>
	public T[] removeAllValue(string value) {
		
		// Objects are collected before removal because removing from t2key while enumerating it
		// would throw.
		List<T> removeList = new List<T>();

		foreach(KeyValuePair<T, string> pair in t2key) {
			if(pair.Value == value) {
				removeList.Add(pair.Key);
			}
		}

		for(int i=0; i<removeList.Count; ++i) {
			_remove(removeList[i]);
		}

		return removeList.ToArray();
	}

	/// <summary>
	/// 移除一个引用 </summary>
	/// <returns>移除应用后的key引用的值，如果没有绑定则返回-1</returns>
	public int remove(T t) {
		
		if(t2key.ContainsKey(t)) {
			return _remove(t);
		}else	{ 
			return -1;
		}

	}

	private int _remove(T t) {
		string key	= t2key[t];
		t2key.Remove(t);
		
		// Returns the count left for the key, which is 0 once the key is dropped.
		key2num[key]--;
		int value = key2num[key];
		if(value == 0) {
			key2num.Remove(key);
			value = 0;
		}

		onRemove(t);

		return value;
	}
	
	/// <summary>
	/// 得到key的引用数 </summary>
	public int getNum(string key) {
		if(key2num.ContainsKey(key)) {
			return key2num[key];
		} else {
			return -1;
		}
	}

	public virtual void onRemove(T t){}
	
	public virtual void onAdd(T t){}

}
