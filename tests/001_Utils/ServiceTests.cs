/*
 * Checks three lookup helpers from Utils. A locator keeps the first factory registered for a type
 * and throws InvalidOperationException for a type never registered. A per-platform map builds a
 * new object on every Get and throws for a platform it lacks. A per-version map answers only the
 * exact version key.
 */
using System;
using System.Collections.Generic;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class ServiceTests
    {
        /// <summary>
        /// ServiceLocatorBase is used through this empty subclass, which adds nothing of its own.
        /// </summary>
        private class Locator : ServiceLocatorBase
        {
        }

        [Fact]
        public void FirstRegistrationWinsAndUnregisteredThrows()
        {
            var locator = new Locator();
            locator.RegisterService<IComparable>(() => "first");
            locator.RegisterService<IComparable>(() => "second");
            Assert.Equal("first", locator.GetService<IComparable>());
            Assert.Throws<InvalidOperationException>(() => locator.GetService<IDisposable>());
        }

        [Fact]
        public void PlatformServiceBuildsPerCallAndRejectsUnmapped()
        {
            var service = new PlatformSpecificService<object>(new Dictionary<Platform, Func<object>> { { Platform.Android, () => new object() } });
            // NotSame shows the map holds factories that run on every Get, not one cached instance
            // per platform.
            Assert.NotSame(service.Get(Platform.Android), service.Get(Platform.Android));
            Assert.Throws<InvalidOperationException>(() => service.Get(Platform.Ios));
        }

        [Fact]
        public void VersionServiceMatchesExactVersionOnly()
        {
            var service = new VersionSpecificService<string>(new Dictionary<int, Func<string>> { { 2, () => "v2" } });
            Assert.Equal("v2", service.Get(2));
            // Version 3 is not matched by the nearest lower key 2; any key not in the map throws.
            Assert.Throws<InvalidOperationException>(() => service.Get(3));
        }
    }
}
