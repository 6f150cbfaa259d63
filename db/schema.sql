-- The site's database on MariaDB: tables, the stored procedures that ATDAL and the pages'
-- SqlDataSource controls call by name (parameters named as ATDAL names them, without the @),
-- and the first administrator. Loaded by scripts/serve into a new database.

CREATE TABLE usuarios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    usuario VARCHAR(50) NOT NULL UNIQUE,
    contrasena VARCHAR(50) NOT NULL,
    nombre VARCHAR(100) NOT NULL
);

INSERT INTO usuarios (usuario, contrasena, nombre) VALUES ('admin', 'admin', 'Administrador');

-- ---------------------------------------------------------------------------------------------
-- Tables. Language: rows keyed (id, idioma) with idioma 'ESP'/'ING'/'FRA' where ATDAL passes an
-- @idioma on add/modify (tipos, serviciosTuristicos, opcionesDiversion, lugares,
-- lugaresOpcionesDiversion); the same id is shared by the rows of one record in each language.
-- Catalogues that ATDAL writes with nombreEsp/nombreIng/nombreFra keep one column per language.
-- ---------------------------------------------------------------------------------------------

-- ATDAL service types (procXxxServiciosTuristicosTipos, procWEBGetServiciosTuristicosTipos*): one row per language
CREATE TABLE serviciosTuristicosTipos (
    id INT NOT NULL AUTO_INCREMENT,
    idioma CHAR(3) NOT NULL,
    nombre VARCHAR(100) NOT NULL,
    icono VARCHAR(255) NULL,
    usuarioId INT NULL,
    activo TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (id, idioma)
);

-- ATDAL directory entries (procXxxServiciosTuristicos, procWEBGetServiciosTuristicos*, distintivos, info adicional): one row per language
CREATE TABLE serviciosTuristicos (
    id INT NOT NULL AUTO_INCREMENT,
    idioma CHAR(3) NOT NULL,
    servTurTipoId INT NOT NULL,
    nombre VARCHAR(150) NOT NULL,
    categoriaId INT NULL,
    distintivoM TINYINT(1) NOT NULL DEFAULT 0,
    distintivoH TINYINT(1) NOT NULL DEFAULT 0,
    direccion VARCHAR(255) NULL,
    asentamiento VARCHAR(150) NULL,
    municipioId INT NULL,
    zonaId INT NULL,
    ciudad VARCHAR(100) NULL,
    cp VARCHAR(10) NULL,
    tel1Area VARCHAR(10) NULL,
    telefono1 VARCHAR(20) NULL,
    tel2Area VARCHAR(10) NULL,
    telefono2 VARCHAR(20) NULL,
    tel800 VARCHAR(20) NULL,
    faxArea VARCHAR(10) NULL,
    fax VARCHAR(20) NULL,
    web VARCHAR(150) NULL,
    email VARCHAR(150) NULL,
    logotipo VARCHAR(255) NULL,
    activo TINYINT(1) NOT NULL DEFAULT 1,
    descripcionEsp TEXT NULL,
    PRIMARY KEY (id, idioma)
);

-- ATDAL directory entry photos (procXxxServiciosTuristicosFotos, procWEBGetServiciosTuristicosFotosPorST)
CREATE TABLE serviciosTuristicosFotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    servTurId INT NOT NULL,
    foto VARCHAR(255) NOT NULL,
    predeterminada TINYINT(1) NOT NULL DEFAULT 0
);

-- ATDAL categories per service type (procXxxServiciosTuristicosCategorias, procGetCategoriaIdPorServTuristico)
CREATE TABLE serviciosTuristicosCategorias (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL,
    orden SMALLINT NOT NULL DEFAULT 0
);

-- ATDAL equipment per service type: hotel room services and cabin services (procXxxEquipamiento)
CREATE TABLE equipamiento (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL
);

-- ATDAL materials per service type: cabin materials (procXxxMateriales)
CREATE TABLE materiales (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL
);

-- ATDAL services per service type: hotel services and cabin additional services (procXxxServicios)
CREATE TABLE servicios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL
);

-- ATDAL hostel services catalogue (procGetServiciosEnHostal); no admin page, seeded below
CREATE TABLE serviciosHostal (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL
);

-- ATDAL credit cards (procXxxTarjetasCredito, procGetHotelTarjetasCredito, procGetCabanaTarjetasCredito)
CREATE TABLE tarjetasCredito (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL
);

-- States for the admin state/region/municipality drop-downs and MunicipioEstado; no admin page, seeded below
CREATE TABLE estados (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL
);

-- ATDAL regions (procXxxRegiones, procWEBGetRegionesTodas); estadoId is not passed by ATDAL, defaults to 1
CREATE TABLE regiones (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    imgcuadro VARCHAR(255) NULL,
    mapa VARCHAR(255) NULL,
    estadoId INT NOT NULL DEFAULT 1
);

-- ATDAL municipalities (procXxxMunicipios, procWEBGetMunicipiosPorRegion)
CREATE TABLE municipios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL,
    regionId INT NOT NULL,
    mapa1 VARCHAR(255) NULL,
    mapa2 VARCHAR(255) NULL
);

-- ATDAL municipality photos with captions (procXxxMunicipiosFotos)
CREATE TABLE municipiosFotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    municipioId INT NOT NULL,
    foto VARCHAR(255) NOT NULL,
    predeterminada TINYINT(1) NOT NULL DEFAULT 0,
    descripcionEsp VARCHAR(500) NULL,
    descripcionIng VARCHAR(500) NULL,
    descripcionFra VARCHAR(500) NULL
);

-- ATDAL zones (procWEBGetZonasPorRegion, admin zone drop-down by municipality); adminCatZonas writes them
CREATE TABLE zonas (
    id INT AUTO_INCREMENT PRIMARY KEY,
    regionId INT NOT NULL,
    municipioId INT NULL,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL
);

-- ATDAL hotel sheet statistics (procGetHotelEstadisticaPorId, procModHotelDatosEstadisticosPorId, procWEBGet...EstadisticasHotelPorST)
CREATE TABLE hotelesEstadisticas (
    servicioTuristicoId INT NOT NULL PRIMARY KEY,
    fechaInicio DATETIME NULL,
    cuartosTotales INT NOT NULL DEFAULT 0,
    cuartosSencillos INT NOT NULL DEFAULT 0,
    cuartosDobles INT NOT NULL DEFAULT 0,
    cuartosSuites INT NOT NULL DEFAULT 0,
    cuartosDormitorios INT NOT NULL DEFAULT 0,
    cuartosOtros INT NOT NULL DEFAULT 0,
    empleadosTotales INT NOT NULL DEFAULT 0,
    empleadosAdministracion INT NOT NULL DEFAULT 0,
    empleadosAlimentosYBebidas INT NOT NULL DEFAULT 0,
    empleadosCuartos INT NOT NULL DEFAULT 0,
    empleadosOtrosdepartamentos INT NOT NULL DEFAULT 0,
    usuarioId INT NULL
);

-- ATDAL cabin sheet statistics, units by size (procGetCabanaEstadisticaPorId, procModCabanaDatosEstadisticosPorId, procWEBGet...EstadisticasCabanaPorST)
CREATE TABLE cabanasEstadisticas (
    servicioTuristicoId INT NOT NULL PRIMARY KEY,
    fechaInicio DATETIME NULL,
    cuartosTotales INT NOT NULL DEFAULT 0,
    cuartos24Personas INT NOT NULL DEFAULT 0,
    cuartos46Personas INT NOT NULL DEFAULT 0,
    cuartos68Personas INT NOT NULL DEFAULT 0,
    cuartos8Personas INT NOT NULL DEFAULT 0,
    empleadosTotales INT NOT NULL DEFAULT 0,
    empleadosAdministracion INT NOT NULL DEFAULT 0,
    empleadosAlimentosYBebidas INT NOT NULL DEFAULT 0,
    empleadosUnidades INT NOT NULL DEFAULT 0,
    empleadosOtrosdepartamentos INT NOT NULL DEFAULT 0,
    usuarioId INT NULL
);

-- ATDAL hotel and cabin specific data (procGet/ModHotelDatosEspecificos*, procGet/ModCabanaDatosEspecificos*)
CREATE TABLE serviciosTuristicosDatosEspecificos (
    servicioTuristicoId INT NOT NULL PRIMARY KEY,
    razonsocial VARCHAR(200) NULL,
    operadora VARCHAR(200) NULL,
    rfc VARCHAR(20) NULL,
    cadena VARCHAR(200) NULL
);

-- ATDAL hotel and cabin contacts (procGet/ModHotelContactos*, procGet/ModCabanaContactos*)
CREATE TABLE serviciosTuristicosContactos (
    servicioTuristicoId INT NOT NULL PRIMARY KEY,
    gerenteGeneral VARCHAR(150) NULL,
    ggEmail VARCHAR(150) NULL,
    ggTelefono VARCHAR(30) NULL,
    propietario VARCHAR(150) NULL,
    pEmail VARCHAR(150) NULL,
    pTelefono VARCHAR(30) NULL,
    usuarioId INT NULL
);

-- ATDAL checked equipment of an entry: hotel room services and cabin services (proc*HotelServiciosEnCuarto*, proc*CabanaServiciosEnCabana*, procVerificarServiciosTuristicosEquipamiento)
CREATE TABLE serviciosTuristicosEquipamiento (
    servicioTuristicoId INT NOT NULL,
    equipamientoId INT NOT NULL,
    PRIMARY KEY (servicioTuristicoId, equipamientoId)
);

-- ATDAL checked services of an entry: hotel services and cabin additional services (proc*HotelServiciosEnHotel*, proc*CabanaServiciosAdicionales*, procVerificarServiciosTuristicosServicios)
CREATE TABLE serviciosTuristicosServicios (
    servicioTuristicoId INT NOT NULL,
    servicioId INT NOT NULL,
    PRIMARY KEY (servicioTuristicoId, servicioId)
);

-- ATDAL checked hostel services of an entry (proc*HostalServiciosEnHostal*, procWEBGetServiciosEnHostalPorST)
CREATE TABLE serviciosTuristicosServiciosHostal (
    servicioTuristicoId INT NOT NULL,
    servicioHostalId INT NOT NULL,
    PRIMARY KEY (servicioTuristicoId, servicioHostalId)
);

-- ATDAL checked materials of a cabin (proc*CabanaMaterial*, procVerificarServiciosTuristicosMateriales); ATDAL passes the material id as @equipamientoId
CREATE TABLE serviciosTuristicosMateriales (
    servicioTuristicoId INT NOT NULL,
    materialId INT NOT NULL,
    PRIMARY KEY (servicioTuristicoId, materialId)
);

-- ATDAL accepted credit cards of a hotel or cabin (proc*HotelTarjetasCredito*, proc*CabanaTarjetasCredito*, procVerificarServiciosTuristicosTarjetasCredito)
CREATE TABLE serviciosTuristicosTarjetasCredito (
    servicioTuristicoId INT NOT NULL,
    tarjetaCreditoId INT NOT NULL,
    PRIMARY KEY (servicioTuristicoId, tarjetaCreditoId)
);

-- ATDAL event rooms of a hotel or cabin (proc*HotelSalones*, proc*CabanaSalones*, procWEBGetServiciosTuristicosSalonesPorST)
CREATE TABLE salones (
    id INT AUTO_INCREMENT PRIMARY KEY,
    servTurId INT NOT NULL,
    nombre VARCHAR(150) NOT NULL,
    m2 INT NOT NULL DEFAULT 0,
    auditorio INT NOT NULL DEFAULT 0,
    escuela INT NOT NULL DEFAULT 0,
    herradura INT NOT NULL DEFAULT 0,
    banquete INT NOT NULL DEFAULT 0,
    coctail INT NOT NULL DEFAULT 0
);

-- ATDAL entertainment options (procXxxOpcionesDiversion*, procWEBGetOpcionesDiversion*): one row per language
CREATE TABLE opcionesDiversion (
    id INT NOT NULL AUTO_INCREMENT,
    idioma CHAR(3) NOT NULL,
    nombre VARCHAR(150) NOT NULL,
    slogan VARCHAR(255) NULL,
    descripcion TEXT NULL,
    icono VARCHAR(255) NULL,
    usuarioId INT NULL,
    activo TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (id, idioma)
);

-- ATDAL entertainment option photos (procXxxOpcionesDiversionFotos)
CREATE TABLE opcionesDiversionFotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    opcionDiversionId INT NOT NULL,
    foto VARCHAR(255) NOT NULL,
    predeterminada TINYINT(1) NOT NULL DEFAULT 0
);

-- ATDAL places (procGetLugarPorId, procAddLugar, procModLugar, procDelLugar): one row per language
CREATE TABLE lugares (
    id INT NOT NULL AUTO_INCREMENT,
    idioma CHAR(3) NOT NULL,
    municipioId INT NOT NULL,
    usuarioId INT NULL,
    nombre VARCHAR(150) NOT NULL,
    direccion VARCHAR(255) NULL,
    asentamiento VARCHAR(150) NULL,
    cp VARCHAR(10) NULL,
    telArea1 VARCHAR(10) NULL,
    telefono1 VARCHAR(20) NULL,
    telArea2 VARCHAR(10) NULL,
    telefono2 VARCHAR(20) NULL,
    ubicacion TEXT NULL,
    web VARCHAR(150) NULL,
    email VARCHAR(150) NULL,
    mapa VARCHAR(255) NULL,
    orden INT NOT NULL DEFAULT 0,
    activo TINYINT(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (id, idioma)
);

-- ATDAL places of an option (procXxxLugarOD, procWEBGetLugaresOpcionesDiversion*, procWEBGetAdicionalOpcionesDiversionPorId): one row per language
CREATE TABLE lugaresOpcionesDiversion (
    id INT NOT NULL AUTO_INCREMENT,
    idioma CHAR(3) NOT NULL,
    lugarId INT NOT NULL,
    opciondiversionId INT NOT NULL,
    slogan VARCHAR(255) NULL,
    descripcion TEXT NULL,
    actividad TEXT NULL,
    tipo VARCHAR(100) NULL,
    temporada VARCHAR(150) NULL,
    dificultad VARCHAR(100) NULL,
    distancia VARCHAR(100) NULL,
    duracion VARCHAR(100) NULL,
    requerimientos TEXT NULL,
    horarios TEXT NULL,
    usuarioId INT NULL,
    activo TINYINT(1) NOT NULL DEFAULT 1,
    orden INT NOT NULL DEFAULT 0,
    PRIMARY KEY (id, idioma)
);

-- ATDAL photos of a place/option (procXxxLugaresOpcionesDiversionFotos, procWEBGetLugaresOpcionesDiversionFotosPorLODid)
CREATE TABLE lugaresOpcionesDiversionFotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    lugarOpcionDiversionId INT NOT NULL,
    foto VARCHAR(255) NOT NULL,
    predeterminada TINYINT(1) NOT NULL DEFAULT 0
);

-- Seed: rows that pages need by fixed id (ATDAL.Categorias.CABANA = 3, HOTEL = 8; hotel categories 1 to 6
-- and hostel category 98, named as adminHoteles names them; options 34 and 69 with region filters) or that
-- no admin page creates (states, hostel services).
INSERT INTO estados (id, nombre) VALUES (1, 'Chihuahua'), (2, 'Sonora');
INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, usuarioId, activo) VALUES
    (3, 'ESP', 'Cabañas', 'img/na.gif', 1, 1), (3, 'ING', 'Cabins', 'img/na.gif', 1, 1), (3, 'FRA', 'Cabanes', 'img/na.gif', 1, 1),
    (8, 'ESP', 'Hoteles', 'img/na.gif', 1, 1), (8, 'ING', 'Hotels', 'img/na.gif', 1, 1), (8, 'FRA', 'Hôtels', 'img/na.gif', 1, 1);
INSERT INTO serviciosTuristicosCategorias (id, nombreEsp, nombreIng, nombreFra, icono, servTurTipoId, orden) VALUES
    (1, '1 Estrella', '1 Star', '1 Étoile', 'img/na.gif', 8, 1), (2, '2 Estrellas', '2 Stars', '2 Étoiles', 'img/na.gif', 8, 2),
    (3, 'Tres Estrellas', 'Three Stars', 'Trois Étoiles', 'img/na.gif', 8, 3), (4, 'Cuatro Estrellas', 'Four Stars', 'Quatre Étoiles', 'img/na.gif', 8, 4),
    (5, 'Cinco Estrellas', 'Five Stars', 'Cinq Étoiles', 'img/na.gif', 8, 5), (6, 'Gran Turismo', 'Grand Tourism', 'Grand Tourisme', 'img/na.gif', 8, 6),
    (98, 'Hostal', 'Hostel', 'Auberge', 'img/na.gif', 8, 98);
INSERT INTO serviciosHostal (nombreEsp, nombreIng, nombreFra) VALUES
    ('Cocina compartida', 'Shared kitchen', 'Cuisine partagée'), ('Casilleros', 'Lockers', 'Casiers');
INSERT INTO opcionesDiversion (id, idioma, nombre, slogan, descripcion, icono, usuarioId, activo) VALUES
    (34, 'ESP', 'Ecoturismo', '', '', 'img/na.gif', 1, 1), (34, 'ING', 'Ecotourism', '', '', 'img/na.gif', 1, 1), (34, 'FRA', 'Écotourisme', '', '', 'img/na.gif', 1, 1),
    (69, 'ESP', 'Aventura', '', '', 'img/na.gif', 1, 1), (69, 'ING', 'Adventure', '', '', 'img/na.gif', 1, 1), (69, 'FRA', 'Aventure', '', '', 'img/na.gif', 1, 1);

DELIMITER //

CREATE PROCEDURE procUsuariosObtenerPorUsuarioContrasena(IN usuario VARCHAR(50), IN contrasena VARCHAR(50))
BEGIN
    SELECT u.id, u.usuario, u.nombre FROM usuarios u WHERE u.usuario = usuario AND u.contrasena = contrasena;
END //

DELIMITER ;

-- Stored procedures called by ATDAL.cs, ATDAL.2.cs and ATDALCatalogos.cs.

DELIMITER //

-- Categories -----------------------------------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosTiposAdminCat(IN idioma VARCHAR(3))
BEGIN
    SELECT t.id, t.nombre AS tipo FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetServiciosTuristicosCategoriasTodos(IN servTurTipoId INT)
BEGIN
    SELECT c.id, c.nombreEsp, c.nombreIng, c.nombreFra, c.icono, c.servTurTipoId, c.orden
    FROM serviciosTuristicosCategorias c WHERE c.servTurTipoId = servTurTipoId ORDER BY c.orden, c.nombreEsp;
END //

CREATE PROCEDURE procGetServiciosTuristicosCategoriasPorId(IN id INT)
BEGIN
    SELECT c.id, c.nombreEsp, c.nombreIng, c.nombreFra, c.icono, c.servTurTipoId, c.orden
    FROM serviciosTuristicosCategorias c WHERE c.id = id;
END //

CREATE PROCEDURE procAddServiciosTuristicosCategorias(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT, IN orden SMALLINT)
BEGIN
    INSERT INTO serviciosTuristicosCategorias (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId, orden)
    VALUES (IFNULL(nombreEsp, ''), nombreIng, nombreFra, icono, servTurTipoId, IFNULL(orden, 0));
END //

CREATE PROCEDURE procDelServiciosTuristicosCategorias(IN id INT)
BEGIN
    DELETE c FROM serviciosTuristicosCategorias c WHERE c.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosCategorias(IN id INT)
BEGIN
    SELECT COUNT(*) AS usos FROM serviciosTuristicos st WHERE st.categoriaId = id;
END //

CREATE PROCEDURE procGetCategoriaIdPorServTuristico(IN id INT, OUT categoriaId INT)
BEGIN
    SET categoriaId = IFNULL((SELECT MAX(st.categoriaId) FROM serviciosTuristicos st WHERE st.id = id), 0);
END //

-- Credit cards ---------------------------------------------------------------------------------

CREATE PROCEDURE procGetTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre FROM tarjetasCredito t ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetTarjetasCreditoPorId(IN id INT)
BEGIN
    SELECT t.id, t.nombre FROM tarjetasCredito t WHERE t.id = id;
END //

CREATE PROCEDURE procAddTarjetasCredito(IN nombre VARCHAR(100))
BEGIN
    INSERT INTO tarjetasCredito (nombre) VALUES (IFNULL(nombre, ''));
END //

CREATE PROCEDURE procModTarjetasCredito(IN id INT, IN nombre VARCHAR(100))
BEGIN
    UPDATE tarjetasCredito t SET t.nombre = IFNULL(nombre, '') WHERE t.id = id;
END //

CREATE PROCEDURE procDelTarjetasCredito(IN id INT)
BEGIN
    DELETE t FROM tarjetasCredito t WHERE t.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosTarjetasCredito(IN id INT)
BEGIN
    SELECT COUNT(*) AS usos FROM serviciosTuristicosTarjetasCredito s WHERE s.tarjetaCreditoId = id;
END //

-- Regions --------------------------------------------------------------------------------------

CREATE PROCEDURE procGetRegionesAdminCat()
BEGIN
    SELECT r.id, r.nombreEsp, r.nombreIng, r.nombreFra, r.imgcuadro, r.mapa, r.estadoId FROM regiones r ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE procGetRegionesPorId(IN id INT)
BEGIN
    SELECT r.id, r.nombreEsp, r.nombreIng, r.nombreFra, r.imgcuadro, r.mapa, r.estadoId FROM regiones r WHERE r.id = id;
END //

CREATE PROCEDURE procAddRegiones(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN imgcuadro VARCHAR(255), IN mapa VARCHAR(255))
BEGIN
    INSERT INTO regiones (nombreEsp, nombreIng, nombreFra, imgcuadro, mapa)
    VALUES (IFNULL(nombreEsp, ''), nombreIng, nombreFra, imgcuadro, mapa);
END //

CREATE PROCEDURE procModRegiones(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN imgcuadro VARCHAR(255), IN mapa VARCHAR(255))
BEGIN
    UPDATE regiones r SET r.nombreEsp = IFNULL(nombreEsp, ''), r.nombreIng = nombreIng, r.nombreFra = nombreFra,
        r.imgcuadro = imgcuadro, r.mapa = mapa
    WHERE r.id = id;
END //

CREATE PROCEDURE procDelRegiones(IN id INT)
BEGIN
    DELETE r FROM regiones r WHERE r.id = id;
END //

-- Municipalities -------------------------------------------------------------------------------

CREATE PROCEDURE procGetMunicipios(IN regionid INT)
BEGIN
    SELECT m.id, m.nombre, m.regionId, m.mapa1, m.mapa2 FROM municipios m WHERE m.regionId = regionid ORDER BY m.nombre;
END //

CREATE PROCEDURE procGetMunicipiosPorId(IN id INT)
BEGIN
    SELECT m.id, m.nombre, m.regionId, m.mapa1, m.mapa2 FROM municipios m WHERE m.id = id;
END //

CREATE PROCEDURE procAddMunicipios(IN nombre VARCHAR(100), IN regionId INT, IN mapa1 VARCHAR(255), IN mapa2 VARCHAR(255))
BEGIN
    INSERT INTO municipios (nombre, regionId, mapa1, mapa2) VALUES (IFNULL(nombre, ''), regionId, mapa1, mapa2);
END //

CREATE PROCEDURE procModMunicipios(IN id INT, IN nombre VARCHAR(100), IN regionId INT, IN mapa1 VARCHAR(255), IN mapa2 VARCHAR(255))
BEGIN
    UPDATE municipios m SET m.nombre = IFNULL(nombre, ''), m.regionId = regionId, m.mapa1 = mapa1, m.mapa2 = mapa2
    WHERE m.id = id;
END //

CREATE PROCEDURE procDelMunicipios(IN id INT)
BEGIN
    DELETE m FROM municipios m WHERE m.id = id;
END //

CREATE PROCEDURE procGetMunicipiosFotos(IN municipioId VARCHAR(20))
BEGIN
    SELECT f.id, f.municipioId, f.foto, f.predeterminada, f.descripcionEsp, f.descripcionIng, f.descripcionFra
    FROM municipiosFotos f WHERE f.municipioId = municipioId ORDER BY f.id;
END //

CREATE PROCEDURE procGetMunicipiosFotosPorId(IN id VARCHAR(20))
BEGIN
    SELECT f.id, f.municipioId, f.foto, f.predeterminada, f.descripcionEsp, f.descripcionIng, f.descripcionFra
    FROM municipiosFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procAddMunicipiosFotos(IN municipioId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1),
    IN descripcionEsp VARCHAR(500), IN descripcionIng VARCHAR(500), IN descripcionFra VARCHAR(500))
BEGIN
    IF predeterminada THEN
        UPDATE municipiosFotos f SET f.predeterminada = 0 WHERE f.municipioId = municipioId AND f.predeterminada = 1;
    END IF;
    INSERT INTO municipiosFotos (municipioId, foto, predeterminada, descripcionEsp, descripcionIng, descripcionFra)
    VALUES (municipioId, foto, IFNULL(predeterminada, 0), descripcionEsp, descripcionIng, descripcionFra);
END //

-- Service types (one row per language) ---------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosTipos(IN idioma VARCHAR(3))
BEGIN
    SELECT t.id AS Id, t.nombre AS tipo, t.nombre, t.icono, t.activo
    FROM serviciosTuristicosTipos t WHERE t.idioma = IF(IFNULL(idioma, '') = '', 'ESP', idioma) ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetServiciosTuristicosTiposPorId(IN Id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT t.id, t.idioma, t.nombre, t.icono, t.usuarioId, t.activo
    FROM serviciosTuristicosTipos t WHERE t.id = Id ORDER BY t.idioma = idioma DESC, t.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procAddServiciosTuristicosTipos(IN nombre VARCHAR(100), IN icono VARCHAR(255), IN usuarioId INT,
    IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    INSERT INTO serviciosTuristicosTipos (idioma, nombre, icono, usuarioId, activo)
    VALUES (idioma, IFNULL(nombre, ''), icono, usuarioId, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModServiciosTuristicosTipos(IN id INT, IN nombre VARCHAR(100), IN icono VARCHAR(255), IN usuarioId INT,
    IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosTipos t WHERE t.id = id AND t.idioma = idioma) THEN
        UPDATE serviciosTuristicosTipos t SET t.nombre = IFNULL(nombre, ''), t.icono = icono, t.usuarioId = usuarioId,
            t.activo = IFNULL(activo, 1)
        WHERE t.id = id AND t.idioma = idioma;
    ELSE
        INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, usuarioId, activo)
        VALUES (id, idioma, IFNULL(nombre, ''), icono, usuarioId, IFNULL(activo, 1));
    END IF;
END //

-- MariaDB reports for a CALL the sum of the rows found by all its statements; the rows of a
-- DELETE ... RETURNING come back as a result set instead, which SqlClient's ExecuteNonQuery does
-- not count. So the procDel* of per-language records delete one row plainly and the rest with
-- RETURNING, and report 1.
CREATE PROCEDURE procDelServiciosTuristicosTipos(IN id INT)
BEGIN
    DELETE FROM serviciosTuristicosTipos WHERE serviciosTuristicosTipos.id = id ORDER BY serviciosTuristicosTipos.idioma LIMIT 1;
    DELETE FROM serviciosTuristicosTipos WHERE serviciosTuristicosTipos.id = id RETURNING serviciosTuristicosTipos.id, serviciosTuristicosTipos.idioma;
END //

-- Directory entries (one row per language) -----------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosPorId(IN ServicioTuristicoId VARCHAR(20), IN idioma VARCHAR(3))
BEGIN
    SELECT st.id, st.idioma, st.nombre AS Nombre, st.servTurTipoId AS Tipo, st.categoriaId AS categoria,
        r.estadoId AS Estado, m.regionId AS Region, st.municipioId AS Municipio, m.nombre AS MunicipioNombre,
        st.zonaId AS Zona, st.direccion AS Direccion, st.asentamiento AS Asentamiento, st.ciudad AS Ciudad, st.cp AS CP,
        st.tel1Area AS Tel1Area, st.telefono1 AS Telefono1, st.tel2Area AS Tel2Area, st.telefono2 AS Telefono2,
        st.tel800 AS Tel800, st.faxArea AS FaxArea, st.fax AS Fax, st.web AS Web, st.email AS Email,
        st.logotipo, st.distintivoM, st.distintivoH, st.activo AS Activo
    FROM serviciosTuristicos st
    LEFT JOIN municipios m ON m.id = st.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    WHERE st.id = ServicioTuristicoId ORDER BY st.idioma = idioma DESC, st.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetServiciosTuristicosTodos(IN tipo INT, IN idioma VARCHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT st.id, st.nombre,
        CASE st.idioma WHEN 'ING' THEN c.nombreIng WHEN 'FRA' THEN c.nombreFra ELSE c.nombreEsp END AS categoria,
        m.nombre AS municipio, st.activo
    FROM serviciosTuristicos st
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = st.categoriaId
    LEFT JOIN municipios m ON m.id = st.municipioId
    WHERE st.servTurTipoId = tipo AND st.idioma = idioma
        AND st.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY st.nombre;
END //

CREATE PROCEDURE procAddServiciosTuristicos(IN servTurTipoId VARCHAR(20), IN nombre VARCHAR(150), IN categoriaId VARCHAR(20),
    IN distintivoM TINYINT(1), IN distintivoH TINYINT(1), IN direccion VARCHAR(255), IN asentamiento VARCHAR(150),
    IN municipioId VARCHAR(20), IN zonaId VARCHAR(20), IN ciudad VARCHAR(100), IN cp VARCHAR(10),
    IN tel1Area VARCHAR(10), IN telefono1 VARCHAR(20), IN tel2Area VARCHAR(10), IN telefono2 VARCHAR(20), IN tel800 VARCHAR(20),
    IN faxArea VARCHAR(10), IN fax VARCHAR(20), IN web VARCHAR(150), IN email VARCHAR(150), IN logotipo VARCHAR(255),
    IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    INSERT INTO serviciosTuristicos (idioma, servTurTipoId, nombre, categoriaId, distintivoM, distintivoH, direccion, asentamiento,
        municipioId, zonaId, ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, activo)
    VALUES (idioma, CAST(servTurTipoId AS SIGNED), IFNULL(nombre, ''), NULLIF(categoriaId, ''), IFNULL(distintivoM, 0),
        IFNULL(distintivoH, 0), direccion, asentamiento, NULLIF(municipioId, ''), NULLIF(zonaId, ''), ciudad, cp,
        tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModServiciosTuristicos(IN id VARCHAR(20), IN servTurTipoId VARCHAR(20), IN nombre VARCHAR(150),
    IN categoriaId VARCHAR(20), IN distintivoM TINYINT(1), IN distintivoH TINYINT(1), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN municipioId VARCHAR(20), IN zonaId VARCHAR(20), IN ciudad VARCHAR(100), IN cp VARCHAR(10),
    IN tel1Area VARCHAR(10), IN telefono1 VARCHAR(20), IN tel2Area VARCHAR(10), IN telefono2 VARCHAR(20), IN tel800 VARCHAR(20),
    IN faxArea VARCHAR(10), IN fax VARCHAR(20), IN web VARCHAR(150), IN email VARCHAR(150), IN logotipo VARCHAR(255),
    IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicos st WHERE st.id = id AND st.idioma = idioma) THEN
        UPDATE serviciosTuristicos st SET st.servTurTipoId = CAST(servTurTipoId AS SIGNED), st.nombre = IFNULL(nombre, ''),
            st.categoriaId = NULLIF(categoriaId, ''), st.distintivoM = IFNULL(distintivoM, 0), st.distintivoH = IFNULL(distintivoH, 0),
            st.direccion = direccion, st.asentamiento = asentamiento, st.municipioId = NULLIF(municipioId, ''),
            st.zonaId = NULLIF(zonaId, ''), st.ciudad = ciudad, st.cp = cp, st.tel1Area = tel1Area, st.telefono1 = telefono1,
            st.tel2Area = tel2Area, st.telefono2 = telefono2, st.tel800 = tel800, st.faxArea = faxArea, st.fax = fax,
            st.web = web, st.email = email, st.logotipo = logotipo, st.activo = IFNULL(activo, 1)
        WHERE st.id = id AND st.idioma = idioma;
    ELSE
        INSERT INTO serviciosTuristicos (id, idioma, servTurTipoId, nombre, categoriaId, distintivoM, distintivoH, direccion,
            asentamiento, municipioId, zonaId, ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web,
            email, logotipo, activo)
        VALUES (CAST(id AS SIGNED), idioma, CAST(servTurTipoId AS SIGNED), IFNULL(nombre, ''), NULLIF(categoriaId, ''),
            IFNULL(distintivoM, 0), IFNULL(distintivoH, 0), direccion, asentamiento, NULLIF(municipioId, ''), NULLIF(zonaId, ''),
            ciudad, cp, tel1Area, telefono1, tel2Area, telefono2, tel800, faxArea, fax, web, email, logotipo, IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelServiciosTuristicos(IN id INT)
BEGIN
    DELETE FROM serviciosTuristicos WHERE serviciosTuristicos.id = id ORDER BY serviciosTuristicos.idioma LIMIT 1;
    DELETE FROM serviciosTuristicos WHERE serviciosTuristicos.id = id RETURNING serviciosTuristicos.id, serviciosTuristicos.idioma;
END //

-- Photos ---------------------------------------------------------------------------------------

CREATE PROCEDURE procGetServiciosTuristicosFotos(IN servturId VARCHAR(20))
BEGIN
    SELECT f.id, f.servTurId, f.foto, f.predeterminada FROM serviciosTuristicosFotos f WHERE f.servTurId = servturId ORDER BY f.id;
END //

CREATE PROCEDURE procAddServiciosTuristicosFotos(IN servturId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE serviciosTuristicosFotos f SET f.predeterminada = 0 WHERE f.servTurId = servturId AND f.predeterminada = 1;
    END IF;
    INSERT INTO serviciosTuristicosFotos (servTurId, foto, predeterminada) VALUES (servturId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModServiciosTuristicosFotos(IN id VARCHAR(20), IN ServTurId VARCHAR(20))
BEGIN
    UPDATE serviciosTuristicosFotos f SET f.predeterminada = 0 WHERE f.servTurId = ServTurId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE serviciosTuristicosFotos f SET f.predeterminada = 1 WHERE f.id = id AND f.servTurId = ServTurId;
END //

CREATE PROCEDURE procDelServiciosTuristicosFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM serviciosTuristicosFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procGetOpcionesDiversionFotos(IN opciondiversionId VARCHAR(20))
BEGIN
    SELECT f.id, f.opcionDiversionId, f.foto, f.predeterminada
    FROM opcionesDiversionFotos f WHERE f.opcionDiversionId = opciondiversionId ORDER BY f.id;
END //

CREATE PROCEDURE procAddOpcionesDiversionFotos(IN opcionDiversionId VARCHAR(20), IN foto VARCHAR(255), IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE opcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.opcionDiversionId = opcionDiversionId AND f.predeterminada = 1;
    END IF;
    INSERT INTO opcionesDiversionFotos (opcionDiversionId, foto, predeterminada)
    VALUES (opcionDiversionId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModOpcionesDiversionFotos(IN id VARCHAR(20), IN opcionDiversionId VARCHAR(20))
BEGIN
    UPDATE opcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.opcionDiversionId = opcionDiversionId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE opcionesDiversionFotos f SET f.predeterminada = 1 WHERE f.id = id AND f.opcionDiversionId = opcionDiversionId;
END //

CREATE PROCEDURE procDelOpcionesDiversionFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM opcionesDiversionFotos f WHERE f.id = id;
END //

CREATE PROCEDURE procGetLugaresOpcionesDiversionFotos(IN lugaropciondiversionId VARCHAR(20))
BEGIN
    SELECT f.id, f.lugarOpcionDiversionId, f.foto, f.predeterminada
    FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = lugaropciondiversionId ORDER BY f.id;
END //

CREATE PROCEDURE procAddLugaresOpcionesDiversionFotos(IN lugaropciondiversionId VARCHAR(20), IN foto VARCHAR(255),
    IN predeterminada TINYINT(1))
BEGIN
    IF predeterminada THEN
        UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 0 WHERE f.lugarOpcionDiversionId = lugaropciondiversionId AND f.predeterminada = 1;
    END IF;
    INSERT INTO lugaresOpcionesDiversionFotos (lugarOpcionDiversionId, foto, predeterminada)
    VALUES (lugaropciondiversionId, foto, IFNULL(predeterminada, 0));
END //

CREATE PROCEDURE procModLugaresOpcionesDiversionFotos(IN id VARCHAR(20), IN lugarOpcionDiversionId VARCHAR(20))
BEGIN
    UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 0
    WHERE f.lugarOpcionDiversionId = lugarOpcionDiversionId AND f.predeterminada = 1 AND f.id <> id;
    UPDATE lugaresOpcionesDiversionFotos f SET f.predeterminada = 1
    WHERE f.id = id AND f.lugarOpcionDiversionId = lugarOpcionDiversionId;
END //

CREATE PROCEDURE procDelLugaresOpcionesDiversionFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM lugaresOpcionesDiversionFotos f WHERE f.id = id;
END //

-- Hotel sheet ----------------------------------------------------------------------------------

CREATE PROCEDURE procGetHoteles(IN servTurId VARCHAR(20))
BEGIN
    SELECT st.id, st.nombre AS servicioturistico, st.categoriaId
    FROM serviciosTuristicos st WHERE st.servTurTipoId = servTurId AND st.idioma = 'ESP' ORDER BY st.nombre;
END //

CREATE PROCEDURE procGetHotelServiciosEnCuarto(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT e.id, e.nombreEsp AS ServicioCuarto, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono
    FROM equipamiento e WHERE e.servTurTipoId = servTurTipoId ORDER BY e.nombreEsp;
END //

CREATE PROCEDURE procGetHotelEstadisticaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT h.servicioTuristicoId, DAY(h.fechaInicio) AS dia, MONTH(h.fechaInicio) AS mes, YEAR(h.fechaInicio) AS ano,
        h.cuartosTotales, h.cuartosSencillos, h.cuartosDobles, h.cuartosSuites, h.cuartosDormitorios, h.cuartosOtros,
        h.empleadosTotales, h.empleadosAdministracion, h.empleadosAlimentosYBebidas, h.empleadosCuartos,
        h.empleadosOtrosdepartamentos
    FROM hotelesEstadisticas h WHERE h.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetHotelSalones(IN servTurId INT)
BEGIN
    SELECT s.id, s.servTurId, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.servTurId = servTurId ORDER BY s.id;
END //

CREATE PROCEDURE procGetHotelSalonesPorId(IN id INT)
BEGIN
    SELECT s.id, s.servTurId, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.id = id;
END //

CREATE PROCEDURE procAddHotelSalones(IN servTurId INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    INSERT INTO salones (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail)
    VALUES (servTurId, IFNULL(nombre, ''), m2, auditorio, escuela, herradura, banquete, coctail);
END //

CREATE PROCEDURE procModHotelSalones(IN id INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    UPDATE salones s SET s.nombre = IFNULL(nombre, ''), s.m2 = m2, s.auditorio = auditorio, s.escuela = escuela,
        s.herradura = herradura, s.banquete = banquete, s.coctail = coctail
    WHERE s.id = id;
END //

CREATE PROCEDURE procDelHotelSalones(IN id INT)
BEGIN
    DELETE s FROM salones s WHERE s.id = id;
END //

-- Entertainment options (one row per language) -------------------------------------------------

CREATE PROCEDURE procGetOpcionesDiversionPorId(IN Id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT o.id, o.idioma, o.nombre, o.slogan, o.descripcion, o.icono, o.usuarioId, o.activo
    FROM opcionesDiversion o WHERE o.id = Id AND o.idioma = idioma;
END //

CREATE PROCEDURE procGetOpcionesDiversionTodasActivo(IN textoBusqueda VARCHAR(150), IN idioma VARCHAR(3))
BEGIN
    SELECT o.id, o.nombre, o.slogan, o.icono, o.activo
    FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.activo = 1 AND o.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY o.nombre;
END //

CREATE PROCEDURE procAddOpcionesDiversion(IN nombre VARCHAR(150), IN slogan VARCHAR(255), IN descripcion TEXT, IN icono VARCHAR(255),
    IN usuarioId INT, IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    INSERT INTO opcionesDiversion (idioma, nombre, slogan, descripcion, icono, usuarioId, activo)
    VALUES (idioma, IFNULL(nombre, ''), slogan, descripcion, icono, usuarioId, IFNULL(activo, 1));
END //

CREATE PROCEDURE procModOpcionesDiversion(IN id INT, IN nombre VARCHAR(150), IN slogan VARCHAR(255), IN descripcion TEXT,
    IN icono VARCHAR(255), IN usuarioId INT, IN idioma VARCHAR(3), IN activo TINYINT(1))
BEGIN
    IF EXISTS (SELECT 1 FROM opcionesDiversion o WHERE o.id = id AND o.idioma = idioma) THEN
        UPDATE opcionesDiversion o SET o.nombre = IFNULL(nombre, ''), o.slogan = slogan, o.descripcion = descripcion,
            o.icono = icono, o.usuarioId = usuarioId, o.activo = IFNULL(activo, 1)
        WHERE o.id = id AND o.idioma = idioma;
    ELSE
        INSERT INTO opcionesDiversion (id, idioma, nombre, slogan, descripcion, icono, usuarioId, activo)
        VALUES (id, idioma, IFNULL(nombre, ''), slogan, descripcion, icono, usuarioId, IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelOpcionesDiversion(IN id INT)
BEGIN
    DELETE FROM opcionesDiversion WHERE opcionesDiversion.id = id ORDER BY opcionesDiversion.idioma LIMIT 1;
    DELETE FROM opcionesDiversion WHERE opcionesDiversion.id = id RETURNING opcionesDiversion.id, opcionesDiversion.idioma;
END //

-- Places (one row per language) ----------------------------------------------------------------

CREATE PROCEDURE procGetLugarPorId(IN id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT l.id, l.idioma, l.nombre AS lugar, l.direccion, l.asentamiento, l.cp, l.telArea1, l.telefono1, l.telArea2,
        l.telefono2, l.ubicacion, l.web, l.email, l.mapa, l.orden, l.activo, l.municipioId, m.regionId, r.estadoId
    FROM lugares l
    LEFT JOIN municipios m ON m.id = l.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    WHERE l.id = id AND l.idioma = idioma;
END //

CREATE PROCEDURE procAddLugar(IN municipioId INT, IN usuarioId INT, IN nombre VARCHAR(150), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN cp VARCHAR(10), IN telArea1 VARCHAR(10), IN telefono1 VARCHAR(20), IN telArea2 VARCHAR(10),
    IN telefono2 VARCHAR(20), IN ubicacion TEXT, IN web VARCHAR(150), IN email VARCHAR(150), IN idioma VARCHAR(3),
    IN mapa VARCHAR(255), IN orden VARCHAR(20), IN activo TINYINT(1))
BEGIN
    INSERT INTO lugares (idioma, municipioId, usuarioId, nombre, direccion, asentamiento, cp, telArea1, telefono1, telArea2,
        telefono2, ubicacion, web, email, mapa, orden, activo)
    VALUES (idioma, municipioId, usuarioId, IFNULL(nombre, ''), direccion, asentamiento, cp, telArea1, telefono1, telArea2,
        telefono2, ubicacion, web, email, mapa, IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0), IFNULL(activo, 1));
END //

CREATE PROCEDURE procModLugar(IN id INT, IN municipioId INT, IN usuarioId INT, IN nombre VARCHAR(150), IN direccion VARCHAR(255),
    IN asentamiento VARCHAR(150), IN cp VARCHAR(10), IN telArea1 VARCHAR(10), IN telefono1 VARCHAR(20), IN telArea2 VARCHAR(10),
    IN telefono2 VARCHAR(20), IN ubicacion TEXT, IN web VARCHAR(150), IN email VARCHAR(150), IN mapa VARCHAR(255),
    IN orden VARCHAR(20), IN activo TINYINT(1), IN idioma VARCHAR(3))
BEGIN
    IF EXISTS (SELECT 1 FROM lugares l WHERE l.id = id AND l.idioma = idioma) THEN
        UPDATE lugares l SET l.municipioId = municipioId, l.usuarioId = usuarioId, l.nombre = IFNULL(nombre, ''),
            l.direccion = direccion, l.asentamiento = asentamiento, l.cp = cp, l.telArea1 = telArea1, l.telefono1 = telefono1,
            l.telArea2 = telArea2, l.telefono2 = telefono2, l.ubicacion = ubicacion, l.web = web, l.email = email,
            l.mapa = mapa, l.orden = IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0), l.activo = IFNULL(activo, 1)
        WHERE l.id = id AND l.idioma = idioma;
    ELSE
        INSERT INTO lugares (id, idioma, municipioId, usuarioId, nombre, direccion, asentamiento, cp, telArea1, telefono1,
            telArea2, telefono2, ubicacion, web, email, mapa, orden, activo)
        VALUES (id, idioma, municipioId, usuarioId, IFNULL(nombre, ''), direccion, asentamiento, cp, telArea1, telefono1,
            telArea2, telefono2, ubicacion, web, email, mapa, IFNULL(CAST(NULLIF(TRIM(orden), '') AS SIGNED), 0),
            IFNULL(activo, 1));
    END IF;
END //

CREATE PROCEDURE procDelLugar(IN id INT)
BEGIN
    DELETE FROM lugares WHERE lugares.id = id ORDER BY lugares.idioma LIMIT 1;
    DELETE FROM lugares WHERE lugares.id = id RETURNING lugares.id, lugares.idioma;
END //

-- Places of an option (one row per language) ---------------------------------------------------

CREATE PROCEDURE procGetLugarODPorId(IN id INT, IN idioma VARCHAR(3))
BEGIN
    SELECT lo.id, lo.idioma, lo.lugarId, lo.opciondiversionId, lo.slogan, lo.descripcion, lo.actividad, lo.tipo,
        lo.temporada, lo.dificultad, lo.distancia, lo.duracion, lo.requerimientos, lo.horarios, lo.usuarioId, lo.activo,
        lo.orden
    FROM lugaresOpcionesDiversion lo WHERE lo.id = id AND lo.idioma = idioma;
END //

CREATE PROCEDURE procAddLugarOD(IN lugarId INT, IN opciondiversionId INT, IN slogan VARCHAR(255), IN descripcion TEXT,
    IN actividad TEXT, IN tipo VARCHAR(100), IN temporada VARCHAR(150), IN dificultad VARCHAR(100), IN distancia VARCHAR(100),
    IN duracion VARCHAR(100), IN requerimientos TEXT, IN horarios TEXT, IN idioma VARCHAR(3), IN usuarioId INT,
    IN activo TINYINT(1), IN orden INT)
BEGIN
    INSERT INTO lugaresOpcionesDiversion (idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada,
        dificultad, distancia, duracion, requerimientos, horarios, usuarioId, activo, orden)
    VALUES (idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada, dificultad, distancia,
        duracion, requerimientos, horarios, usuarioId, IFNULL(activo, 1), IFNULL(orden, 0));
END //

CREATE PROCEDURE procModLugarOD(IN id INT, IN lugarId INT, IN opciondiversionId INT, IN slogan VARCHAR(255), IN descripcion TEXT,
    IN actividad TEXT, IN tipo VARCHAR(100), IN temporada VARCHAR(150), IN dificultad VARCHAR(100), IN distancia VARCHAR(100),
    IN duracion VARCHAR(100), IN requerimientos TEXT, IN horarios TEXT, IN idioma VARCHAR(3), IN usuarioId INT,
    IN activo TINYINT(1), IN orden INT)
BEGIN
    IF EXISTS (SELECT 1 FROM lugaresOpcionesDiversion lo WHERE lo.id = id AND lo.idioma = idioma) THEN
        UPDATE lugaresOpcionesDiversion lo SET lo.lugarId = lugarId, lo.opciondiversionId = opciondiversionId,
            lo.slogan = slogan, lo.descripcion = descripcion, lo.actividad = actividad, lo.tipo = tipo,
            lo.temporada = temporada, lo.dificultad = dificultad, lo.distancia = distancia, lo.duracion = duracion,
            lo.requerimientos = requerimientos, lo.horarios = horarios, lo.usuarioId = usuarioId,
            lo.activo = IFNULL(activo, 1), lo.orden = IFNULL(orden, 0)
        WHERE lo.id = id AND lo.idioma = idioma;
    ELSE
        INSERT INTO lugaresOpcionesDiversion (id, idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo,
            temporada, dificultad, distancia, duracion, requerimientos, horarios, usuarioId, activo, orden)
        VALUES (id, idioma, lugarId, opciondiversionId, slogan, descripcion, actividad, tipo, temporada, dificultad,
            distancia, duracion, requerimientos, horarios, usuarioId, IFNULL(activo, 1), IFNULL(orden, 0));
    END IF;
END //

CREATE PROCEDURE procDelLugarOD(IN id INT)
BEGIN
    DELETE FROM lugaresOpcionesDiversion WHERE lugaresOpcionesDiversion.id = id ORDER BY lugaresOpcionesDiversion.idioma LIMIT 1;
    DELETE FROM lugaresOpcionesDiversion WHERE lugaresOpcionesDiversion.id = id RETURNING lugaresOpcionesDiversion.id, lugaresOpcionesDiversion.idioma;
END //

DELIMITER ;

-- Stored procedures called by ATDAL.3.cs and ATDAL.4.cs: catalogues of services, equipment, materials, categories; hotel and cabin sheets.

DELIMITER //

-- Services catalogue (hotel services, cabin additional services)
CREATE PROCEDURE procGetServicios(IN servTurTipoId INT)
BEGIN
    SELECT s.id, s.nombreEsp, s.nombreIng, s.nombreFra, s.icono, s.servTurTipoId
    FROM servicios s WHERE s.servTurTipoId = servTurTipoId ORDER BY s.id;
END //

CREATE PROCEDURE procGetServiciosPorId(IN id INT)
BEGIN
    SELECT s.id, s.nombreEsp, s.nombreIng, s.nombreFra, s.icono, s.servTurTipoId
    FROM servicios s WHERE s.id = id;
END //

CREATE PROCEDURE procAddServicios(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO servicios (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModServicios(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE servicios s SET s.nombreEsp = nombreEsp, s.nombreIng = nombreIng, s.nombreFra = nombreFra,
        s.icono = COALESCE(NULLIF(icono, ''), s.icono), s.servTurTipoId = servTurTipoId
    WHERE s.id = id;
END //

CREATE PROCEDURE procDelServicios(IN id INT)
BEGIN
    DELETE s FROM servicios s WHERE s.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosServicios(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosServicios x WHERE x.servicioId = id;
END //

-- Equipment catalogue (hotel room services, cabin services)
CREATE PROCEDURE procGetEquipamiento(IN servTurTipoId INT)
BEGIN
    SELECT e.id, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono, e.servTurTipoId
    FROM equipamiento e WHERE e.servTurTipoId = servTurTipoId ORDER BY e.id;
END //

CREATE PROCEDURE procGetEquipamientoPorId(IN id INT)
BEGIN
    SELECT e.id, e.nombreEsp, e.nombreIng, e.nombreFra, e.icono, e.servTurTipoId
    FROM equipamiento e WHERE e.id = id;
END //

CREATE PROCEDURE procAddEquipamiento(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO equipamiento (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModEquipamiento(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE equipamiento e SET e.nombreEsp = nombreEsp, e.nombreIng = nombreIng, e.nombreFra = nombreFra,
        e.icono = COALESCE(NULLIF(icono, ''), e.icono), e.servTurTipoId = servTurTipoId
    WHERE e.id = id;
END //

CREATE PROCEDURE procDelEquipamiento(IN id INT)
BEGIN
    DELETE e FROM equipamiento e WHERE e.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosEquipamiento(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosEquipamiento x WHERE x.equipamientoId = id;
END //

-- Materials catalogue (cabin materials)
CREATE PROCEDURE procGetMateriales(IN servTurTipoId INT)
BEGIN
    SELECT m.id, m.nombreEsp, m.nombreIng, m.nombreFra, m.icono, m.servTurTipoId
    FROM materiales m WHERE m.servTurTipoId = servTurTipoId ORDER BY m.id;
END //

CREATE PROCEDURE procGetMaterialesPorId(IN id INT)
BEGIN
    SELECT m.id, m.nombreEsp, m.nombreIng, m.nombreFra, m.icono, m.servTurTipoId
    FROM materiales m WHERE m.id = id;
END //

CREATE PROCEDURE procAddMateriales(IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    INSERT INTO materiales (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId)
    VALUES (nombreEsp, nombreIng, nombreFra, icono, servTurTipoId);
END //

CREATE PROCEDURE procModMateriales(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100),
    IN icono VARCHAR(255), IN servTurTipoId INT)
BEGIN
    UPDATE materiales m SET m.nombreEsp = nombreEsp, m.nombreIng = nombreIng, m.nombreFra = nombreFra,
        m.icono = COALESCE(NULLIF(icono, ''), m.icono), m.servTurTipoId = servTurTipoId
    WHERE m.id = id;
END //

CREATE PROCEDURE procDelMateriales(IN id INT)
BEGIN
    DELETE m FROM materiales m WHERE m.id = id;
END //

CREATE PROCEDURE procVerificarServiciosTuristicosMateriales(IN id INT)
BEGIN
    SELECT COUNT(*) AS total FROM serviciosTuristicosMateriales x WHERE x.materialId = id;
END //

-- Categories: edit only (the page sends icono '' on edit, so an empty icon keeps the stored one)
CREATE PROCEDURE procModServiciosTuristicosCategorias(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100),
    IN nombreFra VARCHAR(100), IN icono VARCHAR(255), IN servTurTipoId INT, IN orden SMALLINT)
BEGIN
    UPDATE serviciosTuristicosCategorias c SET c.nombreEsp = nombreEsp, c.nombreIng = nombreIng, c.nombreFra = nombreFra,
        c.icono = COALESCE(NULLIF(icono, ''), c.icono), c.servTurTipoId = servTurTipoId, c.orden = orden
    WHERE c.id = id;
END //

-- Hotel sheet: check-box lists
CREATE PROCEDURE procGetHotelServiciosEnHotel(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT s.id, s.nombreEsp AS ServicioHotel FROM servicios s
    WHERE s.servTurTipoId = CAST(NULLIF(servTurTipoId, '') AS SIGNED) ORDER BY s.nombreEsp;
END //

CREATE PROCEDURE procGetServiciosEnHostal()
BEGIN
    SELECT h.id, h.nombreEsp AS ServicioHostal FROM serviciosHostal h ORDER BY h.nombreEsp;
END //

CREATE PROCEDURE procGetHotelTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM tarjetasCredito t ORDER BY t.nombre;
END //

-- Hotel sheet: checked items of one entry (id = the catalogue item's id)
CREATE PROCEDURE procGetHotelServicioCuartoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT e.id, e.nombreEsp AS ServicioCuarto FROM serviciosTuristicosEquipamiento x
    JOIN equipamiento e ON e.id = x.equipamientoId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelServicioHotelPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.id, s.nombreEsp AS ServicioHotel FROM serviciosTuristicosServicios x
    JOIN servicios s ON s.id = x.servicioId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHostalServicioHostalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT h.id, h.nombreEsp AS ServicioHostal FROM serviciosTuristicosServiciosHostal x
    JOIN serviciosHostal h ON h.id = x.servicioHostalId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelTarjetasCreditoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM serviciosTuristicosTarjetasCredito x
    JOIN tarjetasCredito t ON t.id = x.tarjetaCreditoId
    WHERE x.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

-- Hotel sheet: other data of one entry
CREATE PROCEDURE procGetHotelInformacionAdicionalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.id, s.descripcionEsp FROM serviciosTuristicos s
    WHERE s.id = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED)
    ORDER BY s.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetHotelDatosEspecificosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT d.servicioTuristicoId, d.razonsocial AS razonSocial, d.operadora, d.rfc, d.cadena
    FROM serviciosTuristicosDatosEspecificos d
    WHERE d.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

CREATE PROCEDURE procGetHotelContactosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT c.servicioTuristicoId, c.gerenteGeneral, c.ggEmail, c.ggTelefono, c.propietario, c.pEmail, c.pTelefono
    FROM serviciosTuristicosContactos c
    WHERE c.servicioTuristicoId = CAST(NULLIF(ServicioTuristicoId, '') AS SIGNED);
END //

-- Hotel sheet: saves
CREATE PROCEDURE procModHotelDatosEstadisticosPorId(IN ServicioTuristicoId INT, IN fechaInicio DATETIME,
    IN cuartosTotales INT, IN cuartosSencillos INT, IN cuartosDobles INT, IN cuartosSuites INT,
    IN cuartosDormitorios INT, IN cuartosOtros INT, IN empleadosTotales INT, IN empleadosAdministracion INT,
    IN empleadosAlimentosYBebidas INT, IN empleadosCuartos INT, IN empleadosOtrosdepartamentos INT, IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM hotelesEstadisticas h WHERE h.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE hotelesEstadisticas h SET h.fechaInicio = fechaInicio, h.cuartosTotales = cuartosTotales,
            h.cuartosSencillos = cuartosSencillos, h.cuartosDobles = cuartosDobles, h.cuartosSuites = cuartosSuites,
            h.cuartosDormitorios = cuartosDormitorios, h.cuartosOtros = cuartosOtros,
            h.empleadosTotales = empleadosTotales, h.empleadosAdministracion = empleadosAdministracion,
            h.empleadosAlimentosYBebidas = empleadosAlimentosYBebidas, h.empleadosCuartos = empleadosCuartos,
            h.empleadosOtrosdepartamentos = empleadosOtrosdepartamentos, h.usuarioId = usuarioId
        WHERE h.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO hotelesEstadisticas (servicioTuristicoId, fechaInicio, cuartosTotales, cuartosSencillos, cuartosDobles,
            cuartosSuites, cuartosDormitorios, cuartosOtros, empleadosTotales, empleadosAdministracion,
            empleadosAlimentosYBebidas, empleadosCuartos, empleadosOtrosdepartamentos, usuarioId)
        VALUES (ServicioTuristicoId, fechaInicio, cuartosTotales, cuartosSencillos, cuartosDobles,
            cuartosSuites, cuartosDormitorios, cuartosOtros, empleadosTotales, empleadosAdministracion,
            empleadosAlimentosYBebidas, empleadosCuartos, empleadosOtrosdepartamentos, usuarioId);
    END IF;
END //

CREATE PROCEDURE procDelHotelServiciosEnCuartoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelServiciosEnCuartoPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelHotelServiciosEnHotelPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelServiciosEnHotelPorId(IN ServicioTuristicoId INT, IN servicioId INT)
BEGIN
    INSERT INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (ServicioTuristicoId, servicioId);
END //

CREATE PROCEDURE procDelHostalServiciosEnHostalPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServiciosHostal x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHostalServiciosEnHostalPorId(IN ServicioTuristicoId INT, IN ServicioHostalId INT)
BEGIN
    INSERT INTO serviciosTuristicosServiciosHostal (servicioTuristicoId, servicioHostalId) VALUES (ServicioTuristicoId, ServicioHostalId);
END //

CREATE PROCEDURE procDelHotelTarjetasCreditoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddHotelTarjetasCreditoPorId(IN ServicioTuristicoId INT, IN tarjetaCreditoId INT)
BEGIN
    INSERT INTO serviciosTuristicosTarjetasCredito (servicioTuristicoId, tarjetaCreditoId) VALUES (ServicioTuristicoId, tarjetaCreditoId);
END //

CREATE PROCEDURE procDelCabanaTarjetasCreditoPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaTarjetasCreditoPorId(IN ServicioTuristicoId INT, IN tarjetaCreditoId INT)
BEGIN
    INSERT INTO serviciosTuristicosTarjetasCredito (servicioTuristicoId, tarjetaCreditoId) VALUES (ServicioTuristicoId, tarjetaCreditoId);
END //

-- Additional information and badges are kept on every language row of the entry
CREATE PROCEDURE procModServiciosTuristicosInfoAdicional(IN ServicioTuristicoId INT, IN descripcionEsp TEXT)
BEGIN
    UPDATE serviciosTuristicos s SET s.descripcionEsp = descripcionEsp WHERE s.id = ServicioTuristicoId;
END //

CREATE PROCEDURE procModServiciosTuristicosDistintivos(IN ServicioTuristicoId INT, IN distintivoM TINYINT(1), IN distintivoH TINYINT(1))
BEGIN
    UPDATE serviciosTuristicos s SET s.distintivoM = distintivoM, s.distintivoH = distintivoH WHERE s.id = ServicioTuristicoId;
END //

CREATE PROCEDURE procModHotelDatosEspecificos(IN ServicioTuristicoId INT, IN razonsocial VARCHAR(200), IN operadora VARCHAR(200),
    IN rfc VARCHAR(20), IN cadena VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosDatosEspecificos d SET d.razonsocial = razonsocial, d.operadora = operadora, d.rfc = rfc, d.cadena = cadena
        WHERE d.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosDatosEspecificos (servicioTuristicoId, razonsocial, operadora, rfc, cadena)
        VALUES (ServicioTuristicoId, razonsocial, operadora, rfc, cadena);
    END IF;
END //

CREATE PROCEDURE procModCabanaDatosEspecificos(IN ServicioTuristicoId INT, IN razonsocial VARCHAR(200), IN rfc VARCHAR(20))
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosDatosEspecificos d SET d.razonsocial = razonsocial, d.rfc = rfc
        WHERE d.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosDatosEspecificos (servicioTuristicoId, razonsocial, rfc) VALUES (ServicioTuristicoId, razonsocial, rfc);
    END IF;
END //

CREATE PROCEDURE procModHotelContactos(IN ServicioTuristicoId INT, IN gerenteGeneral VARCHAR(150), IN ggEmail VARCHAR(150),
    IN ggTelefono VARCHAR(30), IN propietario VARCHAR(150), IN pEmail VARCHAR(150), IN pTelefono VARCHAR(30), IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosContactos c SET c.gerenteGeneral = gerenteGeneral, c.ggEmail = ggEmail, c.ggTelefono = ggTelefono,
            c.propietario = propietario, c.pEmail = pEmail, c.pTelefono = pTelefono, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosContactos (servicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId)
        VALUES (ServicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId);
    END IF;
END //

CREATE PROCEDURE procModCabanaContactos(IN ServicioTuristicoId INT, IN gerenteGeneral VARCHAR(150), IN ggEmail VARCHAR(150),
    IN ggTelefono VARCHAR(30), IN propietario VARCHAR(150), IN pEmail VARCHAR(150), IN pTelefono VARCHAR(30), IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE serviciosTuristicosContactos c SET c.gerenteGeneral = gerenteGeneral, c.ggEmail = ggEmail, c.ggTelefono = ggTelefono,
            c.propietario = propietario, c.pEmail = pEmail, c.pTelefono = pTelefono, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO serviciosTuristicosContactos (servicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId)
        VALUES (ServicioTuristicoId, gerenteGeneral, ggEmail, ggTelefono, propietario, pEmail, pTelefono, usuarioId);
    END IF;
END //

DELIMITER ;

-- Procedures for ATDAL.5.cs (municipality photos, public WEB guide) and ATDAL_Cabana.cs (cabin sheet).

DELIMITER //

-- Catalogues for the public lists: a leading id 0 row means "all" in the WEB list filters

CREATE PROCEDURE procWEBGetRegionesTodas(IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, 0 AS orden
    UNION ALL
    SELECT r.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, r.nombreEsp, r.nombreIng, r.nombreFra), r.nombreEsp), 1
    FROM regiones r
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetMunicipiosPorRegion(IN regionId VARCHAR(20))
BEGIN
    SELECT 0 AS id, 'Todos / All' AS nombre, 0 AS orden
    UNION ALL
    SELECT m.id, m.nombre, 1
    FROM municipios m
    WHERE COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetZonasPorRegion(IN regionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, 0 AS orden
    UNION ALL
    SELECT z.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, z.nombreEsp, z.nombreIng, z.nombreFra), z.nombreEsp), 1
    FROM zonas z
    WHERE COALESCE(regionId, '') IN ('', '0') OR z.regionId = regionId
    ORDER BY orden, nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosCategoriasPorTipoServicio(IN servTurTipoId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT 0 AS id, ELT(FIELD(idioma, 'ING', 'FRA') + 1, 'Todas', 'All', 'Toutes') AS nombre, '' AS icono, -1 AS orden
    UNION ALL
    SELECT c.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, c.nombreEsp, c.nombreIng, c.nombreFra), c.nombreEsp), c.icono, c.orden
    FROM serviciosTuristicosCategorias c
    WHERE c.servTurTipoId = servTurTipoId
    ORDER BY orden, nombre;
END //

-- Municipality photos (adminFotos opcion 4). One statement each: a CALL reports the found rows of all its statements summed

CREATE PROCEDURE procModMunicipiosFotos(IN id VARCHAR(20), IN municipioId VARCHAR(20))
BEGIN
    UPDATE municipiosFotos f SET f.predeterminada = (f.id = id)
    WHERE f.municipioId = municipioId AND (f.id = id OR f.predeterminada = 1);
END //

CREATE PROCEDURE procDelMunicipiosFotos(IN id VARCHAR(20))
BEGIN
    DELETE f FROM municipiosFotos f WHERE f.id = id;
END //

-- Service types and directory entries (public guide)

CREATE PROCEDURE procWEBGetServiciosTuristicosTiposTodos(IN idioma VARCHAR(10))
BEGIN
    SELECT t.id, t.nombre, t.icono
    FROM serviciosTuristicosTipos t
    WHERE t.idioma = idioma AND t.activo = 1
    ORDER BY t.nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosTiposPorId(IN id VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT t.id, t.nombre, t.icono
    FROM serviciosTuristicosTipos t
    WHERE t.id = id AND t.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicos(IN servTurTipoId VARCHAR(20), IN regionId VARCHAR(20), IN municipioId VARCHAR(20),
    IN zonaId VARCHAR(20), IN categoriaId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT s.id, s.nombre AS Nombre, s.direccion AS Direccion, s.asentamiento AS Asentamiento, m.nombre AS Municipio,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(s.tel1Area <> '', CONCAT('(', s.tel1Area, ')'), NULL), NULLIF(s.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(s.tel2Area <> '', CONCAT('(', s.tel2Area, ')'), NULL), NULLIF(s.telefono2, '')), ''),
            NULLIF(s.tel800, '')) AS Telefonos,
        s.web AS Web, s.email AS Email, s.logotipo AS Logotipo,
        COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, c.nombreEsp, c.nombreIng, c.nombreFra), c.nombreEsp) AS Categoria,
        COALESCE(NULLIF(c.icono, ''), 'img/na.gif') AS IconoCategoria,
        s.distintivoM, s.distintivoH
    FROM serviciosTuristicos s
    LEFT JOIN municipios m ON m.id = s.municipioId
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    WHERE s.servTurTipoId = servTurTipoId AND s.idioma = idioma AND s.activo = 1
        AND (COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId)
        AND (COALESCE(municipioId, '') IN ('', '0') OR s.municipioId = municipioId)
        AND (COALESCE(zonaId, '') IN ('', '0') OR s.zonaId = zonaId)
        AND (COALESCE(categoriaId, '') IN ('', '0') OR s.categoriaId = categoriaId)
    ORDER BY s.nombre;
END //

CREATE PROCEDURE procWEBGetTipoServicioTuristicoPorST(IN servTurId INT)
BEGIN
    SELECT s.servTurTipoId FROM serviciosTuristicos s WHERE s.id = servTurId LIMIT 1;
END //

CREATE PROCEDURE procWEBGetServicioTuristicoDetallePorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT s.id, s.nombre AS Nombre, COALESCE(NULLIF(c.icono, ''), 'img/na.gif') AS IconoCategoria,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM serviciosTuristicosFotos f WHERE f.servTurId = s.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto,
        s.asentamiento AS Asentamiento, s.direccion AS Direccion,
        CONCAT_WS(', ', m.nombre, e.nombre) AS MunicipioEstado,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(s.tel1Area <> '', CONCAT('(', s.tel1Area, ')'), NULL), NULLIF(s.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(s.tel2Area <> '', CONCAT('(', s.tel2Area, ')'), NULL), NULLIF(s.telefono2, '')), ''),
            NULLIF(s.tel800, '')) AS Telefonos,
        s.descripcionEsp AS Descripcion, s.web AS Web, COALESCE(NULLIF(s.logotipo, ''), 'img/na.gif') AS Logotipo,
        s.email AS Email, s.cp AS CP
    FROM serviciosTuristicos s
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    LEFT JOIN municipios m ON m.id = s.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    LEFT JOIN estados e ON e.id = r.estadoId
    WHERE s.id = servTurId AND s.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosFotosPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT f.id, CONCAT('fotos/', f.foto) AS Foto
    FROM serviciosTuristicosFotos f
    WHERE f.servTurId = servTurId
    ORDER BY f.predeterminada DESC, f.id;
END //

CREATE PROCEDURE procWEBGetServicioTuristicoServiciosPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT v.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, v.nombreEsp, v.nombreIng, v.nombreFra), v.nombreEsp) AS nombre, v.icono
    FROM serviciosTuristicosServicios x
    JOIN servicios v ON v.id = x.servicioId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEquipamientoPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT q.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, q.nombreEsp, q.nombreIng, q.nombreFra), q.nombreEsp) AS nombre, q.icono
    FROM serviciosTuristicosEquipamiento x
    JOIN equipamiento q ON q.id = x.equipamientoId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosEnHostalPorST(IN servTurId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT h.id, COALESCE(ELT(FIELD(idioma, 'ING', 'FRA') + 1, h.nombreEsp, h.nombreIng, h.nombreFra), h.nombreEsp) AS nombre
    FROM serviciosTuristicosServiciosHostal x
    JOIN serviciosHostal h ON h.id = x.servicioHostalId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosTarjetasCreditoPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT t.id, t.nombre
    FROM serviciosTuristicosTarjetasCredito x
    JOIN tarjetasCredito t ON t.id = x.tarjetaCreditoId
    WHERE x.servicioTuristicoId = servTurId
    ORDER BY t.nombre;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEstadisticasHotelPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT h.cuartosTotales AS CuartosTotales, h.cuartosSencillos AS CuartosSencillos, h.cuartosDobles AS CuartosDobles,
        h.cuartosSuites AS CuartosSuites, h.cuartosDormitorios AS CuartosDormitorios, h.cuartosOtros AS CuartosOtros
    FROM hotelesEstadisticas h
    WHERE h.servicioTuristicoId = servTurId;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosEstadisticasCabanaPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT c.cuartosTotales AS UnidadesTotales, c.cuartos24Personas AS Unidades2a4, c.cuartos46Personas AS Unidades4a6,
        c.cuartos68Personas AS Unidades6a8, c.cuartos8Personas AS Unidades8omas
    FROM cabanasEstadisticas c
    WHERE c.servicioTuristicoId = servTurId;
END //

CREATE PROCEDURE procWEBGetServiciosTuristicosSalonesPorST(IN servTurId VARCHAR(20))
BEGIN
    SELECT s.nombre AS Nombre, s.m2 AS M2, s.auditorio AS Auditorio, s.escuela AS Escuela,
        s.herradura AS Herradura, s.banquete AS Banquete, s.coctail AS Coctail
    FROM salones s
    WHERE s.servTurId = servTurId
    ORDER BY s.id;
END //

-- Cabin sheet (adminCabanas)

CREATE PROCEDURE procGetCabanas(IN servTurId VARCHAR(20))
BEGIN
    SELECT s.id, COALESCE(MAX(IF(s.idioma = 'ESP', s.nombre, NULL)), MAX(s.nombre)) AS servicioturistico
    FROM serviciosTuristicos s
    WHERE s.servTurTipoId = servTurId
    GROUP BY s.id
    ORDER BY servicioturistico;
END //

CREATE PROCEDURE procGetCabanaEstadisticaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT DAY(c.fechaInicio) AS dia, MONTH(c.fechaInicio) AS mes, YEAR(c.fechaInicio) AS ano,
        c.cuartosTotales AS unidadesTotales, c.cuartos24Personas AS unidades2a4, c.cuartos46Personas AS unidades4a6,
        c.cuartos68Personas AS unidades6a8, c.cuartos8Personas AS unidades8omas,
        c.empleadosTotales, c.empleadosAdministracion, c.empleadosAlimentosYBebidas, c.empleadosUnidades, c.empleadosOtrosdepartamentos
    FROM cabanasEstadisticas c
    WHERE c.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procModCabanaDatosEstadisticosPorId(IN ServicioTuristicoId INT, IN fechaInicio DATETIME, IN cuartosTotales INT,
    IN cuartos24Personas INT, IN cuartos46Personas INT, IN cuartos68Personas INT, IN cuartos8Personas INT,
    IN empleadosTotales INT, IN empleadosAdministracion INT, IN empleadosAlimentosYBebidas INT, IN empleadosUnidades INT,
    IN empleadosOtrosdepartamentos INT, IN usuarioId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM cabanasEstadisticas c WHERE c.servicioTuristicoId = ServicioTuristicoId) THEN
        UPDATE cabanasEstadisticas c SET c.fechaInicio = fechaInicio, c.cuartosTotales = cuartosTotales,
            c.cuartos24Personas = cuartos24Personas, c.cuartos46Personas = cuartos46Personas,
            c.cuartos68Personas = cuartos68Personas, c.cuartos8Personas = cuartos8Personas,
            c.empleadosTotales = empleadosTotales, c.empleadosAdministracion = empleadosAdministracion,
            c.empleadosAlimentosYBebidas = empleadosAlimentosYBebidas, c.empleadosUnidades = empleadosUnidades,
            c.empleadosOtrosdepartamentos = empleadosOtrosdepartamentos, c.usuarioId = usuarioId
        WHERE c.servicioTuristicoId = ServicioTuristicoId;
    ELSE
        INSERT INTO cabanasEstadisticas (servicioTuristicoId, fechaInicio, cuartosTotales, cuartos24Personas, cuartos46Personas,
            cuartos68Personas, cuartos8Personas, empleadosTotales, empleadosAdministracion, empleadosAlimentosYBebidas,
            empleadosUnidades, empleadosOtrosdepartamentos, usuarioId)
        VALUES (ServicioTuristicoId, fechaInicio, cuartosTotales, cuartos24Personas, cuartos46Personas,
            cuartos68Personas, cuartos8Personas, empleadosTotales, empleadosAdministracion, empleadosAlimentosYBebidas,
            empleadosUnidades, empleadosOtrosdepartamentos, usuarioId);
    END IF;
END //

CREATE PROCEDURE procGetCabanaServiciosAdicionales(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT v.id, v.nombreEsp AS ServicioAdicionales FROM servicios v WHERE v.servTurTipoId = servTurTipoId ORDER BY v.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaServiciosEnCabana(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT q.id, q.nombreEsp AS ServicioCabana FROM equipamiento q WHERE q.servTurTipoId = servTurTipoId ORDER BY q.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaMaterial(IN servTurTipoId VARCHAR(20))
BEGIN
    SELECT m.id, m.nombreEsp AS Material FROM materiales m WHERE m.servTurTipoId = servTurTipoId ORDER BY m.nombreEsp;
END //

CREATE PROCEDURE procGetCabanaTarjetasCredito()
BEGIN
    SELECT t.id, t.nombre AS TarjetasCredito FROM tarjetasCredito t ORDER BY t.nombre;
END //

CREATE PROCEDURE procGetCabanaServicioAdicionalesPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.servicioId AS id FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaServicioEnCabanaPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.equipamientoId AS id FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaMaterialPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.materialId AS id FROM serviciosTuristicosMateriales x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaTarjetasCreditoPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT x.tarjetaCreditoId AS id FROM serviciosTuristicosTarjetasCredito x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaInformacionAdicionalPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT s.descripcionEsp FROM serviciosTuristicos s WHERE s.id = ServicioTuristicoId ORDER BY s.idioma = 'ESP' DESC LIMIT 1;
END //

CREATE PROCEDURE procGetCabanaDatosEspecificosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT d.razonsocial AS razonSocial, d.rfc, d.operadora, d.cadena
    FROM serviciosTuristicosDatosEspecificos d WHERE d.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procGetCabanaContactosPorId(IN ServicioTuristicoId VARCHAR(20))
BEGIN
    SELECT c.gerenteGeneral, c.ggEmail, c.ggTelefono, c.propietario, c.pEmail, c.pTelefono
    FROM serviciosTuristicosContactos c WHERE c.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaServiciosAdicionalesPorId(IN ServicioTuristicoId INT, IN servicioId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosServicios (servicioTuristicoId, servicioId) VALUES (ServicioTuristicoId, servicioId);
END //

CREATE PROCEDURE procDelCabanaServiciosAdicionalesPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosServicios x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaServiciosEnCabanaPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosEquipamiento (servicioTuristicoId, equipamientoId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelCabanaServiciosEnCabanaPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosEquipamiento x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaMaterialPorId(IN ServicioTuristicoId INT, IN equipamientoId INT)
BEGIN
    INSERT IGNORE INTO serviciosTuristicosMateriales (servicioTuristicoId, materialId) VALUES (ServicioTuristicoId, equipamientoId);
END //

CREATE PROCEDURE procDelCabanaMaterialPorId(IN ServicioTuristicoId INT)
BEGIN
    DELETE x FROM serviciosTuristicosMateriales x WHERE x.servicioTuristicoId = ServicioTuristicoId;
END //

CREATE PROCEDURE procAddCabanaSalones(IN servTurId INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    INSERT INTO salones (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail)
    VALUES (servTurId, nombre, m2, auditorio, escuela, herradura, banquete, coctail);
END //

CREATE PROCEDURE procModCabanaSalones(IN id INT, IN nombre VARCHAR(150), IN m2 INT, IN auditorio INT, IN escuela INT,
    IN herradura INT, IN banquete INT, IN coctail INT)
BEGIN
    UPDATE salones s SET s.nombre = nombre, s.m2 = m2, s.auditorio = auditorio, s.escuela = escuela,
        s.herradura = herradura, s.banquete = banquete, s.coctail = coctail
    WHERE s.id = id;
END //

CREATE PROCEDURE procGetCabanaSalones(IN servTurId INT)
BEGIN
    SELECT s.id, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.servTurId = servTurId ORDER BY s.id;
END //

CREATE PROCEDURE procGetCabanaSalonesPorId(IN id INT)
BEGIN
    SELECT s.id, s.nombre, s.m2, s.auditorio, s.escuela, s.herradura, s.banquete, s.coctail
    FROM salones s WHERE s.id = id;
END //

-- Entertainment options and places (public guide)

CREATE PROCEDURE procWEBGetOpcionesDiversionTodas(IN idioma VARCHAR(10))
BEGIN
    SELECT o.id, o.nombre AS Nombre, o.slogan AS Slogan, COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono
    FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.activo = 1
    ORDER BY o.nombre;
END //

CREATE PROCEDURE procWEBGetOpcionesDiversionPorId(IN id VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT o.id, o.nombre AS Nombre, o.slogan AS Slogan, o.descripcion AS Descripcion,
        COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono
    FROM opcionesDiversion o
    WHERE o.id = id AND o.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionPorOD(IN opcionDiversionId VARCHAR(20), IN idioma VARCHAR(10),
    IN municipioId VARCHAR(20), IN regionId VARCHAR(20))
BEGIN
    SELECT d.id, l.nombre AS Lugar, d.slogan AS Slogan, d.descripcion AS Descripcion, m.nombre AS Municipio,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = d.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto
    FROM lugaresOpcionesDiversion d
    JOIN lugares l ON l.id = d.lugarId AND l.idioma = (SELECT l2.idioma FROM lugares l2 WHERE l2.id = d.lugarId
        ORDER BY l2.idioma = d.idioma DESC, l2.idioma = 'ESP' DESC LIMIT 1)
    LEFT JOIN municipios m ON m.id = l.municipioId
    WHERE d.opciondiversionId = opcionDiversionId AND d.idioma = idioma AND d.activo = 1
        AND (COALESCE(municipioId, '') IN ('', '0') OR l.municipioId = municipioId)
        AND (COALESCE(regionId, '') IN ('', '0') OR m.regionId = regionId)
    ORDER BY d.orden, l.nombre;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionPorId(IN lugarOpcionDiversionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT d.id, l.nombre AS Lugar, d.descripcion AS Descripcion, l.ubicacion AS Ubicacion,
        COALESCE((SELECT CONCAT('fotos/', f.foto) FROM lugaresOpcionesDiversionFotos f WHERE f.lugarOpcionDiversionId = d.id
            ORDER BY f.predeterminada DESC, f.id LIMIT 1), 'img/na.gif') AS Foto,
        COALESCE(NULLIF(l.mapa, ''), 'img/na.gif') AS Mapa, COALESCE(NULLIF(o.icono, ''), 'img/na.gif') AS Icono,
        l.direccion AS Direccion, CONCAT_WS(', ', m.nombre, e.nombre) AS MunicipioEstado,
        CONCAT_WS(' / ',
            NULLIF(CONCAT_WS(' ', IF(l.telArea1 <> '', CONCAT('(', l.telArea1, ')'), NULL), NULLIF(l.telefono1, '')), ''),
            NULLIF(CONCAT_WS(' ', IF(l.telArea2 <> '', CONCAT('(', l.telArea2, ')'), NULL), NULLIF(l.telefono2, '')), '')) AS Telefonos,
        l.asentamiento AS Asentamiento, l.web AS Web, l.email AS Email, d.actividad AS Actividad, d.slogan AS Slogan
    FROM lugaresOpcionesDiversion d
    JOIN lugares l ON l.id = d.lugarId AND l.idioma = (SELECT l2.idioma FROM lugares l2 WHERE l2.id = d.lugarId
        ORDER BY l2.idioma = d.idioma DESC, l2.idioma = 'ESP' DESC LIMIT 1)
    LEFT JOIN opcionesDiversion o ON o.id = d.opciondiversionId AND o.idioma = d.idioma
    LEFT JOIN municipios m ON m.id = l.municipioId
    LEFT JOIN regiones r ON r.id = m.regionId
    LEFT JOIN estados e ON e.id = r.estadoId
    WHERE d.id = lugarOpcionDiversionId AND d.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetAdicionalOpcionesDiversionPorId(IN lugarOpcionDiversionId VARCHAR(20), IN idioma VARCHAR(10))
BEGIN
    SELECT d.tipo AS Tipo, d.temporada AS Temporada, d.dificultad AS Dificultad, d.distancia AS Distancia,
        d.duracion AS Duracion, d.requerimientos AS Requerimientos, d.horarios AS Horarios
    FROM lugaresOpcionesDiversion d
    WHERE d.id = lugarOpcionDiversionId AND d.idioma = idioma;
END //

CREATE PROCEDURE procWEBGetLugaresOpcionesDiversionFotosPorLODid(IN lugarOpcionDiversionId VARCHAR(20))
BEGIN
    SELECT f.id, CONCAT('fotos/', f.foto) AS Foto
    FROM lugaresOpcionesDiversionFotos f
    WHERE f.lugarOpcionDiversionId = lugarOpcionDiversionId
    ORDER BY f.predeterminada DESC, f.id;
END //

DELIMITER ;

-- Procedures of the SqlDataSource controls of the catalogue pages (adminCatZonas.aspx).

DELIMITER //

CREATE PROCEDURE dsCatZonas(IN regionId INT)
BEGIN
    SELECT z.id, z.nombreEsp, z.nombreIng, z.nombreFra FROM zonas z WHERE z.regionId = regionId ORDER BY z.nombreEsp;
END //

CREATE PROCEDURE dsCatZonasAgregar(IN regionId INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100))
BEGIN
    INSERT INTO zonas (regionId, nombreEsp, nombreIng, nombreFra) VALUES (regionId, IFNULL(nombreEsp, ''), nombreIng, nombreFra);
END //

CREATE PROCEDURE dsCatZonasModificar(IN id INT, IN nombreEsp VARCHAR(100), IN nombreIng VARCHAR(100), IN nombreFra VARCHAR(100))
BEGIN
    UPDATE zonas z SET z.nombreEsp = IFNULL(nombreEsp, ''), z.nombreIng = nombreIng, z.nombreFra = nombreFra WHERE z.id = id;
END //

CREATE PROCEDURE dsCatZonasBorrar(IN id INT)
BEGIN
    DELETE z FROM zonas z WHERE z.id = id;
END //

DELIMITER ;

-- Procedures of the SqlDataSource controls of the directory pages (adminSTTiposLista.aspx,
-- adminSTLista.aspx, adminSTNuevo.aspx).

DELIMITER //

CREATE PROCEDURE dsDirectorioSTTiposLista(IN idioma CHAR(3))
BEGIN
    SELECT t.id AS ID, t.nombre, t.icono, t.activo FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.id;
END //

CREATE PROCEDURE dsDirectorioSTTipos(IN idioma CHAR(3))
BEGIN
    SELECT t.id, t.nombre FROM serviciosTuristicosTipos t WHERE t.idioma = idioma ORDER BY t.nombre;
END //

-- The type shown in lblST (set when an entry is loaded or the type changes), else the one selected.
CREATE PROCEDURE dsDirectorioCategorias(IN tipo INT, IN tipoLista INT)
BEGIN
    SELECT c.id, c.nombreEsp AS nombre FROM serviciosTuristicosCategorias c
    WHERE c.servTurTipoId = IF(tipo > 0, tipo, tipoLista) ORDER BY c.orden, c.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioEstados()
BEGIN
    SELECT e.id, e.nombre FROM estados e ORDER BY e.nombre;
END //

CREATE PROCEDURE dsDirectorioRegiones(IN estadoId INT)
BEGIN
    SELECT r.id, r.nombreEsp AS nombre FROM regiones r WHERE r.estadoId = estadoId ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioMunicipios(IN regionId INT)
BEGIN
    SELECT m.id, m.nombre FROM municipios m WHERE m.regionId = regionId ORDER BY m.nombre;
END //

CREATE PROCEDURE dsDirectorioZonas(IN municipioId INT, IN regionId INT)
BEGIN
    SELECT z.id, z.nombreEsp AS nombre FROM zonas z
    WHERE z.municipioId = municipioId OR (z.municipioId IS NULL AND z.regionId = regionId) ORDER BY z.nombreEsp;
END //

CREATE PROCEDURE dsDirectorioST(IN tipo INT, IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT s.id, s.nombre, c.nombreEsp AS categoria, m.nombre AS municipio, s.activo
    FROM serviciosTuristicos s
    LEFT JOIN serviciosTuristicosCategorias c ON c.id = s.categoriaId
    LEFT JOIN municipios m ON m.id = s.municipioId
    WHERE s.servTurTipoId = tipo AND s.idioma = idioma AND s.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY s.nombre;
END //

DELIMITER ;

-- Procedures of the SqlDataSource controls of the entertainment pages (adminODLista.aspx,
-- adminLugaresLista.aspx, adminLugaresNuevo.aspx, adminLugaresODLista.aspx, adminLugaresODNuevo.aspx).

DELIMITER //

CREATE PROCEDURE dsDiversionOD(IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT o.id AS ID, o.nombre, o.slogan, o.activo FROM opcionesDiversion o
    WHERE o.idioma = idioma AND o.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%') ORDER BY o.nombre;
END //

CREATE PROCEDURE dsDiversionLugares(IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT l.id, l.nombre AS lugar, m.nombre AS municipio, l.orden, l.activo
    FROM lugares l LEFT JOIN municipios m ON m.id = l.municipioId
    WHERE l.idioma = idioma AND l.nombre LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%') ORDER BY l.orden, l.nombre;
END //

CREATE PROCEDURE dsDiversionEstados()
BEGIN
    SELECT e.id, e.nombre FROM estados e ORDER BY e.nombre;
END //

CREATE PROCEDURE dsDiversionRegiones(IN estadoId VARCHAR(20))
BEGIN
    SELECT r.id, r.nombreEsp AS nombre FROM regiones r WHERE r.estadoId = estadoId ORDER BY r.nombreEsp;
END //

CREATE PROCEDURE dsDiversionMunicipios(IN regionId INT)
BEGIN
    SELECT m.id, m.nombre FROM municipios m WHERE m.regionId = regionId ORDER BY m.nombre;
END //

-- Every place and every option, named in Spanish where it has that text; the lists don't follow the
-- form's language, so a place of an option keeps its place and option whatever language it is edited in.
CREATE PROCEDURE dsDiversionLugaresTodos()
BEGIN
    SELECT l.id, (SELECT n.nombre FROM lugares n WHERE n.id = l.id ORDER BY n.idioma = 'ESP' DESC LIMIT 1) AS lugar
    FROM lugares l GROUP BY l.id ORDER BY lugar;
END //

CREATE PROCEDURE dsDiversionODTodas()
BEGIN
    SELECT o.id, (SELECT n.nombre FROM opcionesDiversion n WHERE n.id = o.id ORDER BY n.idioma = 'ESP' DESC LIMIT 1) AS nombre
    FROM opcionesDiversion o GROUP BY o.id ORDER BY nombre;
END //

CREATE PROCEDURE dsDiversionLugaresOD(IN opciondiversionId INT, IN idioma CHAR(3), IN textoBusqueda VARCHAR(150))
BEGIN
    SELECT lo.id, t.lugar, lo.slogan, lo.orden, lo.activo
    FROM lugaresOpcionesDiversion lo
    LEFT JOIN (SELECT l.id, (SELECT n.nombre FROM lugares n WHERE n.id = l.id ORDER BY n.idioma = idioma DESC, n.idioma = 'ESP' DESC LIMIT 1) AS lugar
          FROM lugares l GROUP BY l.id) t ON t.id = lo.lugarId
    WHERE lo.opciondiversionId = opciondiversionId AND lo.idioma = idioma
        AND CONCAT(IFNULL(t.lugar, ''), ' ', IFNULL(lo.slogan, '')) LIKE CONCAT('%', IFNULL(textoBusqueda, ''), '%')
    ORDER BY lo.orden, t.lugar;
END //

DELIMITER ;
