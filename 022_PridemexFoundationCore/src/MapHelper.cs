/*
 * Entry points for object mapping. Generic overloads construct a Mapper or EntityMapper directly.
 * The Type-based overloads have Reflector combine an open mapper type with runtime source and
 * target types, then invoke its Map method by name. Every path ends in a mapper's Map(source,
 * target) call. The entity variants are internal.
 */
using System;
using Pridemex.Foundation.Core.Map;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
	public static class MapHelper
	{
		public static TTarget Map<TSource, TTarget>(this TSource source)
		{
			// The extension form creates a fresh target before mapping into it.
			var target = Reflector.CreateInstance<TTarget>();

			return Map(source, target);
		}

		public static TTarget Map<TSource, TTarget>(TSource source, TTarget target)
		{
			var mapper = new Mapper<TSource, TTarget>();

			return mapper.Map(source, target);
		}

		/// <summary>
		/// T only selects the mapper type; source and target are still passed untyped.
		/// </summary>
		public static object Map<T>(
			object source,
			object target,
			Type sourceType,
			Type targetType)
			where T : IMapping
		{
			return Map(typeof(T), source, target, sourceType, targetType);
		}

		public static object Map(
			Type mapperType,
			object source,
			object target,
			Type sourceType,
			Type targetType)
		{
			// Reflector combines mapperType with the two runtime types. For example, Mapper<,>
			// with string and int yields a Mapper<string, int>, whose Map is then called with
			// source and target.
			var concreteType = Reflector.CreateGenericTypeInstance(mapperType, sourceType, targetType);

			return Reflector.InvokeMethod(
				concreteType,
				"Map",
				source,
				target);
		}

		public static object Map(
			object source,
			object target,
			Type sourceType,
			Type targetType)
		{
			return Map(
				typeof(Mapper<,>),
				source,
				target,
				sourceType,
				targetType);
		}

		internal static TTarget MapEntity<TSource, TTarget>(TSource source)
		{
			// Unlike the public Map, no target is created here: default(TTarget) is passed, which
			// is null for reference types.
			return MapEntity<TSource, TTarget>(source, default(TTarget));
		}

		internal static TTarget MapEntity<TSource, TTarget>(TSource source, TTarget target)
		{
			var mapper = new EntityMapper<TSource, TTarget>();

			return mapper.Map(source, target);
		}

		internal static object MapEntity(
			object source,
			object target,
			Type sourceType,
			Type targetType)
		{
			return Map(
				typeof(EntityMapper<,>),
				source,
				target,
				sourceType,
				targetType);
		}
	}
}
