/*
 * Checks the seed on a fresh SQLite file that both tests share: class setup deletes and migrates
 * it, one test asserts the seeded rows and roles, migrates again to show the seed adds nothing
 * twice, and pages the retos through RetoController, and the other expects validation to refuse a
 * RespuestaValoracion with Valor 0.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using SMS.Domain.Concrete;
using SMS.Domain.Entities;
using SMS.Domain.Migrations;
using SMS.WebUI.Controllers;

namespace SMS.UnitTests
{
    /// <summary>
    /// Migrates a fresh SQLite file (the connection string "EFDbContext" of the web program's
    /// Web.config) and runs the seed, as the program does on its first use of the database.
    /// </summary>
    [TestClass]
    public class SeedTest
    {
        [ClassInitialize]
        public static void Migrate(TestContext testContext)
        {
            // A month-first culture: the seed's day-first dates must not depend on it.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            // Removing the file makes Update build every table and seed an empty database;
            // File.Delete does not throw when the file is absent.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMS.sqlite"));
            new DbMigrator(new Configuration()).Update();
        }

        [TestMethod]
        public void Seed_Loads_Sample_Data_Once()
        {
            AssertSeeded();
            // EF runs the seed after every Update, even with nothing to migrate, so equal counts
            // before and after show it adds no duplicates.
            new DbMigrator(new Configuration()).Update();
            AssertSeeded();

            RetoController controller = new RetoController(new EFRetoRepository());
            // With PageSize 3, List(2) skips (2 - 1) * 3 = 3 retos and takes up to 3; five exist,
            // so only the 4th and 5th by RetoId come back.
            controller.PageSize = 3;
            Reto[] page = ((IEnumerable<Reto>)controller.List(2).Model).ToArray();
            CollectionAssert.AreEqual(new[] { "este es el campo descripción de 4 RETO?", "Este es el campo descripción de 5 RETO 5?" },
                page.Select(r => r.Descripcion).ToArray());
        }

        private static void AssertSeeded()
        {
            Assert.IsTrue(Roles.RoleExists("Admin"));
            CollectionAssert.AreEqual(new[] { "Admin" }, Roles.GetRolesForUser("e1@sms.com"));
            Assert.AreEqual(0, Roles.GetRolesForUser("u1@sms.com").Length);
            using (EFDbContext context = new EFDbContext())
            {
                Assert.AreEqual(2, context.Onges.Count());
                Assert.AreEqual(5, context.OngDelegaciones.Count());
                Assert.AreEqual(9, context.Set<UserSMS>().Count());
                // Inner joins leave out any UserOng whose OngDelId or UserId matches no row
                // instead of failing.
                var links = from uo in context.UsersOng
                            join od in context.OngDelegaciones on uo.OngDelId equals od.OngDelId
                            join u in context.Set<UserSMS>() on uo.UserId equals u.UserId
                            select new { uo.UserOngId, u.Email, od.Localidad };
                // AsEnumerable moves the string concatenation into memory, after the ordered query
                // has run in the database.
                CollectionAssert.AreEqual(new[] { "u1@sms.com Madrid", "u2@sms.com Barcelona", "u3@sms.com Pamplona", "u4@sms.com Pamplona" },
                    links.OrderBy(l => l.Email).AsEnumerable().Select(l => l.Email + " " + l.Localidad).ToArray());
                // The retos' charity users, in RetoId order, are u2, u3, u1, u2, u1.
                CollectionAssert.AreEqual(new[] { "u2@sms.com", "u3@sms.com", "u1@sms.com", "u2@sms.com", "u1@sms.com" },
                    context.Retos.OrderBy(r => r.RetoId).Join(links, r => r.UserOngId, l => l.UserOngId, (r, l) => l.Email).ToArray());
                Assert.AreEqual(15, context.Set<Respuesta>().Count());
                Assert.AreEqual(33, context.Set<RespuestaValoracion>().Count());
            }
        }

        [TestMethod]
        public void Valoracion_Out_Of_Range_Is_Refused()
        {
            // Disposing the context discards the rejected entity, so it cannot be saved later and
            // shift the counts that the other test asserts.
            using (EFDbContext context = new EFDbContext())
            {
                Respuesta respuesta = context.Set<Respuesta>().First();
                // SaveChanges validates entities before sending any SQL, so the out-of-range Valor
                // throws there and nothing is written.
                context.Set<RespuestaValoracion>().Add(new RespuestaValoracion { Valor = 0, RespuestaId = respuesta.RespuestaId, UserId = respuesta.UserId, CreateDate = DateTime.Now });
                Assert.ThrowsException<DbEntityValidationException>(() => context.SaveChanges());
            }
        }
    }
}
