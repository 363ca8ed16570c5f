/*
 * Marks methods as native callbacks; the type argument is not stored.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {

	public MonoPInvokeCallbackAttribute(Type type) {
	}

}
