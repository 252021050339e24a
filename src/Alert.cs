/// <summary>
/// Callers compare ynCode with Alert.YES.
/// </summary>
public delegate void AlertCallBack( int ynCode  );

/// <summary>
/// Like AlertCallBack, but also passes the entered text.
/// </summary>
public delegate void AlertInputCallBack( int ynCode, string input );
