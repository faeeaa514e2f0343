/*
 * Watches an INotifyPropertyChanged source and calls registered callbacks with the old and new
 * values whenever a bound property's value changes. Each property name maps to a BindingData,
 * which caches the last value read by reflection and holds the callbacks. ChainBind splits a path
 * such as "User.Address.City". Each intermediate property gets a child Binding whose source is
 * that property's current value, and the child is re-pointed when that value changes. A
 * PropertyChanged event with a null name refreshes every entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Cyrodor.UI.Core.API.Utils
{
    public class Binding : IDisposable
    {
        private static readonly char[] CHAIN_SEPARATOR = { '.' };

	    private INotifyPropertyChanged source;
    	
	    public INotifyPropertyChanged BindingSource
	    {
		    get => source;
		    set
		    {
				// skip if already there
				if(this.source != null && !this.source.Equals(value) || (this.source == null && value != null))
				{
					if(this.source != null)
						this.source.PropertyChanged -= this.OnPropertyChanged;

					this.source = value;
					if(this.source != null)
						this.source.PropertyChanged += this.OnPropertyChanged;

					this.UpdateValueAndChainBinding();
				}
		    }
	    }

	    private readonly IDictionary<string, BindingData> propertyDictionary = new Dictionary<string, BindingData>();
		
		/// <summary>
		/// Binding the same property twice adds a second callback to the same entry.
		/// </summary>
		internal class BindingData : IDisposable
		{
			readonly IList<IInvokableAction> invokables = new List<IInvokableAction>();

			public Binding ChainBinding { get; set; }

			public object CurrentValue { get; set; }

			public void AddActionCallback(IInvokableAction action)
			{
				this.invokables.Add(action);
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			public void InvokeBinding(object oldValue, object newValue)
			{
				foreach(var invokable in this.invokables)
					invokable.Invoke(oldValue, newValue);
			}

			protected virtual void Dispose(bool disposing)
			{
				if(!disposing)
					return;

				this.ChainBinding?.Dispose();
				this.invokables.Clear();
				this.CurrentValue = null;
			}
		}

		public Binding(INotifyPropertyChanged bindingSource)
		{
			this.BindingSource = bindingSource;
		}

		public Binding()
		{ }

		public virtual void Dispose()
		{
			// Disposing each entry also disposes its child chain Binding, so a whole chain is torn
			// down recursively. Setting the source to null afterwards detaches the handler.
			foreach(var pair in this.propertyDictionary)
				pair.Value.Dispose();

			this.propertyDictionary.Clear();
			this.BindingSource = null;
		}

		public void Bind(string propertyName, Action action)
		{
			this.AddInvokableAction(propertyName, new ActionInvoker(action));
		}

		public void Bind<TParamType>(string propertyName, BindingDelegate<TParamType> action)
		{
			IInvokableAction invokerAction = this.CreateInvokableAction(propertyName, action);
			this.AddInvokableAction(propertyName, invokerAction);
		}

		public void Bind<TSource>(Expression<Func<TSource, object>> propertyExpression, Action action)
			where TSource : class, INotifyPropertyChanged
		{
			string propName = this.CreatePropertyNameFromExpression(propertyExpression);
			this.AddInvokableAction(propName, new ActionInvoker(action));
		}

		public void Bind<TSource, TParamType>(Expression<Func<TSource, object>> propertyExpression, BindingDelegate<TParamType> action)
			where TSource : class, INotifyPropertyChanged
		{
			string propName = this.CreatePropertyNameFromExpression(propertyExpression);
			IInvokableAction invokerAction = this.CreateInvokableAction(propName, action);
			this.AddInvokableAction(propName, invokerAction);
		}

		public void ChainBind<TParamType>(string properties, BindingDelegate<TParamType> action)
		{
			this.ChainBind(properties, CreateChainBindInvoker(action));
		}

		private static IInvokableAction CreateChainBindInvoker<TParamType>(BindingDelegate<TParamType> action)
		{
			return new ActionInvoker<TParamType>(action);
		}

		/// <summary>
		/// Consumes the first name from the list, so the list shrinks at each level. For "A.B.C",
		/// this Binding gets entry A with a child sourced on A's value. That child gets entry B
		/// with its own child, and the callback lands on that grandchild's entry C.
		/// </summary>
		private void AddChain(IList<string> properties, IInvokableAction action)
		{
			string propertyName = properties[0];
			properties.RemoveAt(0);

			// last property
			if(properties.Count == 0)
			{
				this.AddInvokableAction(propertyName, action);
				return;
			}

			BindingData value;
			if(!this.propertyDictionary.TryGetValue(propertyName, out value))
			{
				value = new BindingData();
				this.propertyDictionary.Add(propertyName, value);
			}

			// There must be the linked binding source
			if(value.ChainBinding == null)
			{
				value.ChainBinding = new Binding
						     {
							     BindingSource = (INotifyPropertyChanged)this.GetPropertyValue(propertyName)
						     };
			}
			value.ChainBinding.AddChain(properties, action);
		}

		private void AddInvokableAction(string propertyName, IInvokableAction invoker)
		{
			BindingData bindingData;
			if(!this.propertyDictionary.TryGetValue(propertyName, out bindingData))
			{
				bindingData = new BindingData();
				this.propertyDictionary.Add(propertyName, bindingData);
			}

			object value = this.GetPropertyValue(propertyName);

			// init with current value
			bindingData.AddActionCallback(invoker);
			bindingData.CurrentValue = value;
		}

		private void ChainBind(string properties, IInvokableAction invoker)
		{
			List<string> propertyArray = new List<string>(properties.Split(CHAIN_SEPARATOR));

			this.AddChain(propertyArray, invoker);
		}
		
		private IInvokableAction CreateInvokableAction<TParamType>(string propName, BindingDelegate<TParamType> action)
		{
			return new ActionInvoker<TParamType>(action);
		}

		private string CreatePropertyNameFromExpression<TSource>(Expression<Func<TSource, object>> propertyExpression) where TSource : class, INotifyPropertyChanged
	    {
		    return ExpressionParser<TSource>.GetPropertyName(propertyExpression);
	    }

		internal interface IInvokableAction
		{
			void Invoke(object oldValue, object newValue);
		}

		/// <summary>
		/// Returns null when there is no source or no matching property.
		/// </summary>
		private object GetPropertyValue(string propName)
		{
			if(this.BindingSource == null)
				return null;

			PropertyInfo prop;
			try
			{
				prop = this.BindingSource.GetType().GetRuntimeProperty(propName);
			}
			catch(AmbiguousMatchException)
			{
				// Some platforms will have multiple candidates if we're binding with poorly formed inheritance. Default to the most 
				// derived type. In layman's terms, if we're searching object, and we find a 'string' and a 'int', prefer 'string'.
				prop = null;
				// The fallback accepts only a property declared on the exact runtime type, matched
				// by full name. If none matches, the result is null.
				foreach(var property in this.BindingSource.GetType().GetRuntimeProperties())
					if(property.Name.Equals(propName) && property.DeclaringType.FullName.Equals(this.BindingSource.GetType().FullName))
					{
						prop = property;
						break;
					}
			}
			return prop?.GetValue(this.BindingSource, null);
		}

		internal class ActionInvoker<TType> : IInvokableAction
		{
			public ActionInvoker(BindingDelegate<TType> action)
			{
				this.method = action;
			}

			public void Invoke(object oldValue, object newValue)
			{
				// Unboxing a null to a value-type TType throws NullReferenceException. That can
				// happen on the first change if the cached value was read while no source was set.
				this.method((TType)oldValue, (TType)newValue);
			}

			private readonly BindingDelegate<TType> method;
		}

		internal class ActionInvoker : IInvokableAction
		{
			public ActionInvoker(Action action)
			{
				this.method = action;
			}

			public void Invoke(object oldValue, object newValue)
			{
				this.method();
			}

			private readonly Action method;
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			string propName = e.PropertyName;
			// A null property name means all properties may have changed.
			if(propName == null)
			{
				this.UpdateValueAndChainBinding();
				return;
			}

			// exactly match
			BindingData data;
			this.propertyDictionary.TryGetValue(propName, out data);

			// subscriber for property change
			if(data != null)
				this.UpdatePropertyValue(data, propName);
		}

		private void UpdatePropertyValue(BindingData data, string propertyName)
		{
			object value = this.GetPropertyValue(propertyName);
			// The cache is updated before the callbacks run, so callbacks always receive the
			// previous cached value as the old value.
			object currValue = data.CurrentValue;

			// update value
			data.CurrentValue = value;

			// skip if nothing changed
			if(!Equals(value, currValue))
				data.InvokeBinding(currValue, value);

			// The child is re-pointed even when the value is unchanged, but the BindingSource
			// setter ignores an equal source. A new intermediate object makes the child refresh
			// its own entries and fire the leaf callbacks.
			if(data.ChainBinding != null)
				data.ChainBinding.BindingSource = (INotifyPropertyChanged)value;
		}

		private void UpdateValueAndChainBinding()
		{
			foreach(var pair in this.propertyDictionary)
				this.UpdatePropertyValue(pair.Value, pair.Key);
		}
	}
}
