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

-- ATDALCatalogos categories per service type (procXxxServiciosTuristicosCategorias, procGetCategoriaIdPorServTuristico)
CREATE TABLE serviciosTuristicosCategorias (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL,
    orden SMALLINT NOT NULL DEFAULT 0
);

-- ATDALCatalogos equipment per service type: hotel room services and cabin services (procXxxEquipamiento)
CREATE TABLE equipamiento (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL
);

-- ATDALCatalogos materials per service type: cabin materials (procXxxMateriales)
CREATE TABLE materiales (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    icono VARCHAR(255) NULL,
    servTurTipoId INT NOT NULL
);

-- ATDALCatalogos services per service type: hotel services and cabin additional services (procXxxServicios)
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

-- ATDALCatalogos credit cards (procXxxTarjetasCredito, procGetHotelTarjetasCredito, procGetCabanaTarjetasCredito)
CREATE TABLE tarjetasCredito (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL
);

-- States for the admin state/region/municipality drop-downs and MunicipioEstado; no admin page, seeded below
CREATE TABLE estados (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL
);

-- ATDALCatalogos regions (procXxxRegiones, procWEBGetRegionesTodas); estadoId is not passed by ATDAL, defaults to 1
CREATE TABLE regiones (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombreEsp VARCHAR(100) NOT NULL,
    nombreIng VARCHAR(100) NULL,
    nombreFra VARCHAR(100) NULL,
    imgcuadro VARCHAR(255) NULL,
    mapa VARCHAR(255) NULL,
    estadoId INT NOT NULL DEFAULT 1
);

-- ATDALCatalogos municipalities (procXxxMunicipios, procWEBGetMunicipiosPorRegion)
CREATE TABLE municipios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    nombre VARCHAR(100) NOT NULL,
    regionId INT NOT NULL,
    mapa1 VARCHAR(255) NULL,
    mapa2 VARCHAR(255) NULL
);

-- ATDALCatalogos municipality photos with captions (procXxxMunicipiosFotos)
CREATE TABLE municipiosFotos (
    id INT AUTO_INCREMENT PRIMARY KEY,
    municipioId INT NOT NULL,
    foto VARCHAR(255) NOT NULL,
    predeterminada TINYINT(1) NOT NULL DEFAULT 0,
    descripcionEsp VARCHAR(500) NULL,
    descripcionIng VARCHAR(500) NULL,
    descripcionFra VARCHAR(500) NULL
);

-- ATDAL zones (procWEBGetZonasPorRegion, admin zone drop-down by municipality); no admin page writes them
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

-- ATDAL_Cabana cabin sheet statistics, units by size (procGetCabanaEstadisticaPorId, procModCabanaDatosEstadisticosPorId, procWEBGet...EstadisticasCabanaPorST)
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

-- ATDAL_Cabana checked materials of a cabin (proc*CabanaMaterial*, procVerificarServiciosTuristicosMateriales); ATDAL passes the material id as @equipamientoId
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

-- Seed: rows that pages need by fixed id (ATDAL.Categorias.CABANA = 3, HOTEL = 8; hostel category 98;
-- option 34 with region filters) or that no admin page creates (states, hostel services).
INSERT INTO estados (id, nombre) VALUES (1, 'Chihuahua'), (2, 'Sonora');
INSERT INTO serviciosTuristicosTipos (id, idioma, nombre, icono, usuarioId, activo) VALUES
    (3, 'ESP', 'Cabañas', 'img/na.gif', 1, 1), (3, 'ING', 'Cabins', 'img/na.gif', 1, 1), (3, 'FRA', 'Cabanes', 'img/na.gif', 1, 1),
    (8, 'ESP', 'Hoteles', 'img/na.gif', 1, 1), (8, 'ING', 'Hotels', 'img/na.gif', 1, 1), (8, 'FRA', 'Hôtels', 'img/na.gif', 1, 1);
INSERT INTO serviciosTuristicosCategorias (id, nombreEsp, nombreIng, nombreFra, icono, servTurTipoId, orden) VALUES
    (98, 'Hostal', 'Hostel', 'Auberge', 'img/na.gif', 8, 98);
INSERT INTO serviciosHostal (nombreEsp, nombreIng, nombreFra) VALUES
    ('Cocina compartida', 'Shared kitchen', 'Cuisine partagée'), ('Casilleros', 'Lockers', 'Casiers');
INSERT INTO opcionesDiversion (id, idioma, nombre, slogan, descripcion, icono, usuarioId, activo) VALUES
    (34, 'ESP', 'Ecoturismo', '', '', 'img/na.gif', 1, 1), (34, 'ING', 'Ecotourism', '', '', 'img/na.gif', 1, 1), (34, 'FRA', 'Écotourisme', '', '', 'img/na.gif', 1, 1);

DELIMITER //

CREATE PROCEDURE procUsuariosObtenerPorUsuarioContrasena(IN usuario VARCHAR(50), IN contrasena VARCHAR(50))
BEGIN
    SELECT u.id, u.usuario, u.nombre FROM usuarios u WHERE u.usuario = usuario AND u.contrasena = contrasena;
END //

DELIMITER ;
