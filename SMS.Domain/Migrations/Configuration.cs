/*
 * Seeds the database after Entity Framework migrations run. It first points the membership system
 * at the user table and makes sure an admin role exists. It then inserts or updates two charities
 * with their local branches, a set of sample accounts, links from four of those accounts to
 * branches, and five challenges with answers and ratings. Each stage saves before the next one,
 * because the next stage finds its rows by query, and a query sees only what is already in the
 * database. Existence checks and AddOrUpdate with a match key let the method rerun without
 * duplicating rows.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Collections.Generic;
using System.Web.Security;
using WebMatrix.WebData;
using SMS.Domain.Concrete;
using SMS.Domain.Entities;


namespace SMS.Domain.Migrations
{
    /// <summary>
    /// Migrations configuration for EFDbContext. The Entity Framework migrations tooling creates
    /// it, applies the pending model changes and then calls Seed.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<EFDbContext>
    {
        public Configuration()
        {
            // Lets the update change the schema to match the model without a hand-written
            // migration class. Changes that would lose data still stop the update, because
            // AutomaticMigrationDataLossAllowed is left at its default of false.
            AutomaticMigrationsEnabled = true;
        }

        /// <summary>
        /// Runs after every database update, not just the first, so each step checks for existing
        /// data or uses AddOrUpdate with a match key. Without that, a second update would duplicate
        /// accounts, links and content. Order matters throughout: the role before the role
        /// assignment, accounts before the links that use their ids, and links before the
        /// challenges that reference them.
        /// </summary>
        protected override void Seed(EFDbContext context)
        {
            // Binds WebSecurity and Roles to the EFDbContext connection string. It uses table
            // UsersSMS, with UserId as the key column and Email as the login name, and the last
            // argument creates the membership tables if they are missing. Every WebSecurity and
            // Roles call below depends on this running first.
            WebSecurity.InitializeDatabaseConnection("EFDbContext", "UsersSMS", "UserId", "Email", true);

            #region crear roles            
            // The existence check keeps reruns from trying to create the role a second time. The
            // role has to exist before the first company account is added to it further down.
            if (!Roles.RoleExists("Admin")) Roles.CreateRole("Admin");

            #endregion crear roles

            #region POBLAR ONGS

            // AddOrUpdate matches on Nombre. On a rerun, an ONG with the same name has its fields
            // updated instead of a second row being inserted, while renaming one here inserts a
            // new ONG. The two ONGs bring five delegations, three and two, and their Localidad
            // values are used later as lookup keys.
            context.Onges.AddOrUpdate(o => o.Nombre,
                new Ong
                {
                    Nombre = "Cruz Roja",
                    Cif = "Q2866001G",
                    Logo = "logoOng1.jpg",
                    Objetivo = "institución humanitaria cuyos objetivos son la búsqueda y el fomento de la paz, la cooperación nacional e internacional",
                    Web = "http://www.cruzroja.es",
                    OngDelegaciones = new List<OngDelegacion> {new OngDelegacion{
                        // Among these three delegations, Pamplona is later linked to two charity
                        // accounts, and Santiago de Compostela and Cádiz get none.
                        Localidad = "Santiago de Compostela"},
                    new OngDelegacion{
                        Localidad = "Pamplona"},
                    new OngDelegacion{
                        Localidad = "Cádiz"}
                    }
                },
                new Ong
                {
                    Nombre = "Acción contra el Hambre",
                    Cif = "G81164105",
                    Logo = "logoOng2.jpg",
                    Objetivo = " Nuestra visión es un mundo sin desnutrición; nuestro primer objetivo, devolver la dignidad a quienes hoy viven amenazados por el hambre.",
                    Web = "http://www.accioncontraelhambre.org/",
                    OngDelegaciones = new List<OngDelegacion> {new OngDelegacion{
                    // Barcelona and Madrid appear once each across both ONGs, so the later First()
                    // lookups by Localidad can only resolve to these two rows.
                    Localidad = "Barcelona"},
                                            new OngDelegacion{
                    Localidad = "Madrid"}
                                            }
                }
            );
            // Commits the ONGs and delegations now, because the UserOng links below read OngDelId
            // by querying OngDelegaciones. Those queries go to the database and would not see
            // entities that are only added to the context. First() throws
            // InvalidOperationException when nothing matches.
            context.SaveChanges();
            #endregion POBLAR ONGS

            #region POBLAR USUARIOS-EMPRESA

            // The password of every sample account is the setting SeedPassword of the program's
            // config.
            string password = ConfigurationManager.AppSettings["SeedPassword"];

            // UserExists guards every account so reruns skip creation. The anonymous object's
            // properties fill same-named extra columns of the user table, so each name used must
            // exist as a column there.
            if (!WebSecurity.UserExists("e1@sms.com"))
                WebSecurity.CreateUserAndAccount("e1@sms.com", password, new { Nombre = "Rafael", Avatar = "avatar1.jpg", EsEmpresa = true, Organizacion = "Empresa1", Ciudad = "Valencia", Pais = "España", Campo1 = "Este es el campo sobre mi" });
            // Roles.GetRolesForUser returns a string array, and Contains here is the LINQ
            // extension on it. The check makes the assignment idempotent, so a rerun does not add
            // the user to Admin twice. This is the only account given a role.
            if (!Roles.GetRolesForUser("e1@sms.com").Contains("Admin")) Roles.AddUsersToRoles(new[] { "e1@sms.com" }, new[] { "Admin" });//eA administrador

            // The company accounts are only created, with no role and no UserOng link. They appear
            // later only as authors of answers.
            if (!WebSecurity.UserExists("e2@sms.com"))
                WebSecurity.CreateUserAndAccount("e2@sms.com", password, new { Nombre = "Manuel", Avatar = "avatar1.jpg", EsEmpresa = true, Organizacion = "IBM", Ciudad = "Salamanca", Pais = "España", Campo1 = "Este es el campo sobre mi" });

            if (!WebSecurity.UserExists("e3@sms.com"))
                WebSecurity.CreateUserAndAccount("e3@sms.com", password, new { Nombre = "Enrique", Avatar = "avatar1.jpg", EsEmpresa = true, Organizacion = "IBM", Ciudad = "London", Pais = "UK", Campo1 = "Este es el campo sobre mi" });

            if (!WebSecurity.UserExists("e4@sms.com"))
                WebSecurity.CreateUserAndAccount("e4@sms.com", password, new { Nombre = "Elena", Avatar = "avatar1.jpg", EsEmpresa = true, Organizacion = "Can Roca", Ciudad = "Girona", Pais = "España", Campo1 = "Este es el campo sobre mi" });

            // The values in the anonymous object are applied only when the account is created. If
            // an existing account is edited here, its row is not updated on a rerun.
            if (!WebSecurity.UserExists("e5@sms.com"))
                WebSecurity.CreateUserAndAccount("e5@sms.com", password, new { Nombre = "Santiago", Avatar = "avatar1.jpg", EsEmpresa = true, Organizacion = "Lintas", Ciudad = "Madrid", Pais = "España", Campo1 = "Este es el campo sobre mi" });

            // Every seeded account sets EsEmpresa to true, including this one. What ties this
            // account to a charity is the UserOng row that follows.
            if (!WebSecurity.UserExists("u1@sms.com"))
                WebSecurity.CreateUserAndAccount("u1@sms.com", password, new { Nombre = "Mónica", Avatar = "avatar2.jpg", EsEmpresa = true, Organizacion = "El Corte Inglés", Ciudad = "Madrid", Pais = "España", Campo1 = "Este es el campo sobre miiii" });
            // The UserOng upsert is keyed on UserId, so each account keeps one link row across
            // reruns. GetUserId is called after the account block above, so the id belongs to an
            // account that already exists. This account is linked to the Madrid delegation.
            context.UsersOng.AddOrUpdate(uo => uo.UserId,
                                  new UserOng
                                  {
                                      OngDelId = context.OngDelegaciones.Where(od => od.Localidad == "Madrid").First().OngDelId,
                                      UserId = WebSecurity.GetUserId("u1@sms.com"),
                                      ValidaAlta = true
                                  }
                              );

            // Same pattern as the previous account: create if missing, then upsert its UserOng
            // link.
            if (!WebSecurity.UserExists("u2@sms.com"))
                WebSecurity.CreateUserAndAccount("u2@sms.com", password, new { Nombre = "Pedro", Avatar = "avatar2.jpg", EsEmpresa = true, Organizacion = "VIP", Ciudad = "Barcelona", Pais = "España", Campo1 = "Este es el campo sobre miiii" });

            // Links this account to the Barcelona delegation.
            context.UsersOng.AddOrUpdate(uo => uo.UserId,
                                  new UserOng
                                  {
                                      OngDelId = context.OngDelegaciones.Where(od => od.Localidad == "Barcelona").First().OngDelId,
                                      UserId = WebSecurity.GetUserId("u2@sms.com"),
                                      ValidaAlta = true
                                  }
                              );

            // Created before its link so that GetUserId in the next statement resolves to a stored
            // account.
            if (!WebSecurity.UserExists("u3@sms.com"))
                WebSecurity.CreateUserAndAccount("u3@sms.com", password, new { Nombre = "Rodolfo", Avatar = "avatar2.jpg", EsEmpresa = true, Organizacion = "Lizarran", Ciudad = "Tudela", Pais = "España", Campo1 = "Este es el campo sobre miiii" });

            // Links this account to the Pamplona delegation.
            context.UsersOng.AddOrUpdate(uo => uo.UserId,
                                  new UserOng
                                  {
                                      OngDelId = context.OngDelegaciones.Where(od => od.Localidad == "Pamplona").First().OngDelId,
                                      UserId = WebSecurity.GetUserId("u3@sms.com"),
                                      ValidaAlta = true
                                  }
                              );

            // Created before its link, like the other charity accounts.
            if (!WebSecurity.UserExists("u4@sms.com"))
                WebSecurity.CreateUserAndAccount("u4@sms.com", password, new { Nombre = "Eva", Avatar = "avatar2.jpg", EsEmpresa = true, Organizacion = "Lizarran", Ciudad = "Zaragoza", Pais = "España", Campo1 = "Este es el campo sobre miiii" });

            // Also links to Pamplona, so two UserOng rows share one OngDelId. This account has no
            // challenge of its own, but it rates several answers below.
            context.UsersOng.AddOrUpdate(uo => uo.UserId,
                                  new UserOng
                                  {
                                      OngDelId = context.OngDelegaciones.Where(od => od.Localidad == "Pamplona").First().OngDelId,
                                      UserId = WebSecurity.GetUserId("u4@sms.com"),
                                      ValidaAlta = true
                                  }
                              );
            // Commits the four UserOng links before the challenges are built, because each Reto
            // reads its UserOngId with a query on UsersOng that must find these rows.
            context.SaveChanges();
            #endregion POBLAR USUARIOS-EMPRESA

            #region POBLAR RETOS
            // The charity accounts linked above are looked up by e-mail, like in the rest of this
            // method. AddOrUpdate matches on Descripcion, so each description must stay
            // unique across all challenges, and editing one inserts a new challenge on the next
            // run. The dates are written day-first, so they are parsed under es-ES whatever the
            // current culture is, which is restored afterwards.
            int userIdU1 = WebSecurity.GetUserId("u1@sms.com"), userIdU2 = WebSecurity.GetUserId("u2@sms.com"), userIdU3 = WebSecurity.GetUserId("u3@sms.com");
            // Saved so the thread can be given back its own culture once the challenge dates are
            // parsed.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // Day-first parsing matters for every DateTime.Parse below. A value whose first field
            // is 13 is a valid day but not a valid month, so a month-first culture would throw
            // FormatException. A value whose first field is 3 and second is 12 would parse there
            // without error but as March instead of December.
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("es-ES");
            // The charity user ids were read into locals beforehand because the Where lambdas
            // become expression trees for LINQ to Entities. A call to GetUserId inside them cannot
            // be translated into SQL, while a captured local becomes a parameter. Each Reto
            // carries three answers. The second answer never has ratings, the first has three or
            // four, and the third has three, with Valor values between 1 and 5.
            context.Retos.AddOrUpdate(r => r.Descripcion,
                    new Reto
                    {
                        UserOngId = context.UsersOng.Where(u => u.UserId == userIdU2).First().UserOngId,
                        Titulo = "Cómo podemos hacer una buena app MVC?",
                        Descripcion = "Este es el campo descripción de Cómo podemos hacer una buena app MVC?",
                        Respuestas = new List<Respuesta>
                        {
                            {new Respuesta{ Descripcion = "Estudiando un poco está hecho", EsInapropiado = false,
                                            CreateDate = DateTime.Parse("13/12/2011 12:10:00"),UserId = WebSecurity.GetUserId("e1@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 3, CreateDate = DateTime.Parse("13/12/2011 10:12:12"), UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("13/12/2011 12:12:12"), UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("13/12/2012 23:23:25"), UserId =  WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            },
                            {new Respuesta{ Descripcion = "Pufff , lo llevas claro", EsInapropiado = true,CreateDate = DateTime.Parse("14/12/2011 12:00:00"),UserId = WebSecurity.GetUserId("e3@sms.com")}},
                            {new Respuesta{ Descripcion = "Te lo vas a tener que currar bastante", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("15/12/2011 23:45:56"),UserId = WebSecurity.GetUserId("e2@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 3, CreateDate = DateTime.Parse("16/12/2011 10:00:12"),UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("17/12/2011 12:20:10"),UserId = WebSecurity.GetUserId("u3@sms.com") },
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("17/12/2012 23:23:25"),UserId =  WebSecurity.GetUserId("u2@sms.com")}
                                            }}
                            }
                        }
                    },
                    new Reto
                    {
                        UserOngId = context.UsersOng.Where(u => u.UserId == userIdU3).First().UserOngId,
                        Titulo = "Cómo podemos hacer una nueva ONG?",
                        Descripcion = "Este es el campo descripción de Cómo podemos hacer una nueva ONG?",
                        Respuestas = new List<Respuesta>
                        {
                            {new Respuesta{ Descripcion = "Debes ponerte en contacto con tu admin local", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("2/2/2012 12:10:00"),UserId = WebSecurity.GetUserId("e1@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("3/12/2011 10:12:12"), UserId = WebSecurity.GetUserId("u3@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("3/12/2011 12:12:12"), UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("3/12/2012 23:23:25"), UserId =  WebSecurity.GetUserId("u2@sms.com")}
                                            }}
                            },
                            {new Respuesta{ Descripcion = "Pufff , lo llevas claro", EsInapropiado = true,CreateDate = DateTime.Parse("3/3/2012 12:00:00"),UserId = WebSecurity.GetUserId("e5@sms.com")}},
                            {new Respuesta{ Descripcion = "Ponte en contacto con CreaTuONG.ORG", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("15/3/2013 3:00:56"),UserId = WebSecurity.GetUserId("e4@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("16/3/2011 10:00:12"),UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("17/3/2011 12:20:10"),UserId = WebSecurity.GetUserId("u3@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("17/3/2012 23:23:25"),UserId = WebSecurity.GetUserId("u2@sms.com")}
                                            }}
                            }
                        }
                    },
                    new Reto
                    {
                        UserOngId = context.UsersOng.Where(u => u.UserId == userIdU1).First().UserOngId,
                        Titulo = "Otro reto mas?",
                        Descripcion = "Este es el campo descrición de Otro reto mas?",
                        Respuestas = new List<Respuesta>
                        {
                            {new Respuesta{ Descripcion = "Respuesta de prueba a este nuevo reto", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("3/2/2012 12:10:00"),UserId = WebSecurity.GetUserId("e1@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 3, CreateDate = DateTime.Parse("3/12/2011 12:12:11"), UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("3/12/2011 12:12:12"), UserId = WebSecurity.GetUserId("u4@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("3/12/2011 12:12:14"), UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("3/12/2012 23:23:25"), UserId =  WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            },
                            {new Respuesta{ Descripcion = "Pufff , con los datos, que cansinos", EsInapropiado = false,CreateDate = DateTime.Parse("10/3/2012 11:00:00"),UserId = WebSecurity.GetUserId("e3@sms.com")}},
                            {new Respuesta{ Descripcion = "Respuesta, respuesta, respuesta", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("11/3/2013 3:00:56"),UserId = WebSecurity.GetUserId("e4@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 2, CreateDate = DateTime.Parse("16/3/2011 10:00:12"),UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("17/3/2011 12:20:10"),UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("17/3/2012 23:23:25"),UserId = WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            }
                        }
                    },
                    new Reto
                    {
                        UserOngId = context.UsersOng.Where(u => u.UserId == userIdU2).First().UserOngId,
                        Titulo = "4 reto",
                        Descripcion = "este es el campo descripción de 4 RETO?",
                        Respuestas = new List<Respuesta>
                        {
                            {new Respuesta{ Descripcion = "Respuesta 1 RETO 4", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("3/2/2012 23:10:00"),UserId = WebSecurity.GetUserId("e2@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 3, CreateDate = DateTime.Parse("4/12/2011 12:12:11"), UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("4/12/2011 12:12:12"), UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("5/12/2011 12:12:14"), UserId = WebSecurity.GetUserId("u4@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("6/12/2012 23:23:25"), UserId = WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            },
                            {new Respuesta{ Descripcion = "respuesta 2 reto 4" , EsInapropiado = false,CreateDate = DateTime.Parse("10/3/2012 11:00:00"),UserId = WebSecurity.GetUserId("e5@sms.com")}},
                            {new Respuesta{ Descripcion = "Respuesta 3 reto 4", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("12/3/2013 3:00:56"),UserId = WebSecurity.GetUserId("e4@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 1, CreateDate = DateTime.Parse("16/3/2011 10:00:12"),UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 2, CreateDate = DateTime.Parse("17/3/2011 12:20:10"),UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 4, CreateDate = DateTime.Parse("17/3/2012 23:23:25"),UserId = WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            }
                        }
                    },
                    new Reto
                    {
                        UserOngId = context.UsersOng.Where(u => u.UserId == userIdU1).First().UserOngId,
                        Titulo = "5 reto 5",
                        Descripcion = "Este es el campo descripción de 5 RETO 5?",
                        Respuestas = new List<Respuesta>
                        {
                            {new Respuesta{ Descripcion = "Rrrrrespuesta 1 RETO 5", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("4/2/2012 23:10:00"),UserId = WebSecurity.GetUserId("e1@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 3, CreateDate = DateTime.Parse("4/12/2011 12:12:11"), UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 2, CreateDate = DateTime.Parse("4/12/2011 12:12:12"), UserId = WebSecurity.GetUserId("u3@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("5/12/2011 12:12:14"), UserId = WebSecurity.GetUserId("u4@sms.com")},
                                                    new RespuestaValoracion {Valor = 5, CreateDate = DateTime.Parse("6/12/2012 23:23:25"), UserId = WebSecurity.GetUserId("u1@sms.com")}
                                            }}
                            },
                            {new Respuesta{ Descripcion = "reeeespuesta 2 reto 5" , EsInapropiado = false,CreateDate = DateTime.Parse("10/3/2012 11:00:00"),UserId = WebSecurity.GetUserId("e4@sms.com")}},
                            {new Respuesta{ Descripcion = "Respuesta 3 reto 5", EsInapropiado = false, 
                                            CreateDate = DateTime.Parse("14/3/2013 3:00:56"),UserId = WebSecurity.GetUserId("e2@sms.com"),
                                            Valoraciones = new List<RespuestaValoracion>{
                                                    new RespuestaValoracion {Valor = 1, CreateDate = DateTime.Parse("16/3/2011 11:00:12"),UserId = WebSecurity.GetUserId("u2@sms.com")},
                                                    new RespuestaValoracion {Valor = 2, CreateDate = DateTime.Parse("17/3/2011 13:00:10"),UserId = WebSecurity.GetUserId("u1@sms.com")},
                                                    new RespuestaValoracion {Valor = 2, CreateDate = DateTime.Parse("17/3/2012 23:00:04"),UserId = WebSecurity.GetUserId("u3@sms.com")}
                                            }}
                            }
                        }
                    }
                );
            // Restored only after the whole AddOrUpdate argument list is evaluated, because every
            // DateTime.Parse call runs while the Reto objects are constructed. The UserOngId and
            // GetUserId lookups also run at that point.
            Thread.CurrentThread.CurrentCulture = cultura;

            #endregion POBLAR RETOS

            // Persists the five challenges in one call, together with their nested answers and
            // ratings, which are inserted through the Respuestas and Valoraciones collections.
            context.SaveChanges();
        }
    }
}
