/*
 * Tests paging of the Reto list: a Moq repository mock serves five fixed Reto objects as a
 * queryable, the controller is built over it with three items per page, and the model of the view
 * for page two is checked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Moq;
using SMS.Domain.Abstract;
using SMS.Domain.Entities;
using SMS.Domain.Concrete;
using SMS.UnitTests;
using SMS.WebUI.Controllers;
using System.Web.Mvc;

namespace SMS.UnitTests
{
    [TestClass]
    public class PagingRetoTest
    {
        /// <summary>
        /// Five fixtures in date order, parsed with Spanish day/month format, so 13/12/2011 is 13
        /// December; all share RetoId 1, so the assertions tell them apart by Descripcion.
        /// </summary>
        private  Reto[] retos5 = new Reto[]{
                new Reto{RetoId = 1, Descripcion = "Primer reto de pruebas", FechaIns = DateTime.Parse("12/12/2011 23:23:00", CultureInfo.GetCultureInfo("es-ES"))},
                new Reto{RetoId = 1, Descripcion = "Segundo reto de pruebas", FechaIns = DateTime.Parse("12/12/2011 23:55:10", CultureInfo.GetCultureInfo("es-ES"))},
                new Reto{RetoId = 1, Descripcion = "Tercero reto de pruebas", FechaIns = DateTime.Parse("13/12/2011 13:03:00", CultureInfo.GetCultureInfo("es-ES"))},
                new Reto{RetoId = 1, Descripcion = "Cuarto reto de pruebas", FechaIns = DateTime.Parse("01/02/2012 15:35:00", CultureInfo.GetCultureInfo("es-ES"))},
                new Reto{RetoId = 1, Descripcion = "Quinto reto de pruebas", FechaIns = DateTime.Parse("21/03/2012 18:20:00", CultureInfo.GetCultureInfo("es-ES"))}};

        [TestMethod]
        public void Can_Paginate()
        {
            // Configuramos el mock
            Mock<IRetoRepository> mock = new Mock<IRetoRepository>();
            mock.Setup(m => m.Retos).Returns(retos5.AsQueryable());

            // Cargamos el controlador
            RetoController controller = new RetoController(mock.Object);
            // With five items at three per page, page two should hold items four and five.
            controller.PageSize = 3;
            // The casts throw InvalidCastException unless List returns a ViewResult whose Model is
            // a Reto sequence.
            IEnumerable<Reto> result =
            (IEnumerable<Reto>)((ViewResult)controller.List(2)).Model;
            Reto[] retoArray = result.ToArray();
            Assert.IsTrue(retoArray.Length == 2);
            Assert.AreEqual(retoArray[0].Descripcion, "Cuarto reto de pruebas");
            Assert.AreEqual(retoArray[1].Descripcion, "Quinto reto de pruebas");
        }

    }
}
